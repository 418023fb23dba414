namespace ChooChoo
{
    /// <summary>
    /// Lane or swipe direction. Saved as an int in rails and design files, so the order stays.
    /// </summary>
    public enum Position { Left, Center, Right, Up, Down }

    /// <summary>
    /// What a pickup gives.
    /// </summary>
    public enum Modificator { ScoreSilver, ScoreGolden, SpeedUp }

    /// <summary>
    /// Season of the scenery; Default (0) means none, as in the saved "weather" key.
    /// </summary>
    public enum GroundTemperature { Default, Summer, Winter, Desert }

    public enum GroundType { SimpleGreen, River }

    public enum SurroundingType { Empty, Tree, Cactus, Building, Bridge, Tunnel, TunnelBegin, TunnelEnd }

    /// <summary>
    /// Camera view; the index of its view object in CameraController.Views.
    /// </summary>
    public enum CameraPosition { Back, Front }
}
