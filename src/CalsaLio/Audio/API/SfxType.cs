namespace CalsaLio.Audio.API
{
    /// <summary>
    /// Interface sounds, each played from the clip the audio config gives it.
    /// </summary>
    public enum SfxType
    {
        Tap,
        On,
        Off,
        OpenWindow,
        CloseWindow,
        Locked
    }
}
