namespace ChooChoo.QuestSystem
{
    /// <summary>
    /// A counter a Quest on the same object measures.
    /// </summary>
    public interface IQuestSubject
    {
        int GetCurrentProgress();
    }
}
