/*
 * Ends the game when the player enters this obstacle's trigger, reporting the level preset name
 * from the BlockInfo on a parent object.
 */
using UnityEngine;

namespace ChooChoo
{
    public class ObstacleCollision : MonoBehaviour
    {
        const string playerTag = "Player";

        void OnTriggerEnter(Collider other)
        {
            if (!other.tag.Equals(playerTag))
                return;

            var block = gameObject.GetComponentInParent<BlockInfo>();
            Debug.Log("Death at " + block.LevelPresetName);
            GameController.Instance.GameOver(isGameOver: true, levelCode: block.LevelPresetName);
        }
    }
}
