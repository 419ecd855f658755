namespace Template
{
    /// <summary>
    /// xAPI verb ids of the statements sent on buttons
    /// </summary>
    public static class ID
    {
        public const string pressed = XAPIConstants.pressedVerbKey;
        public const string paused = XAPIConstants.pausedVerbKey;
    }
}
