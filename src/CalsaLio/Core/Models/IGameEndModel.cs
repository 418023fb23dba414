/*
 * Holds a death reason and a death count, and tries to end the game with an optional reason.
 */
namespace CalsaLio.Core.Models
{
    public interface IGameEndModel
    {
        string DeathReason { get; set; }
        
        int DeathsDuringGameplayCount { get; set; }

        void TryEndGame(string reason = null);
    }
}
