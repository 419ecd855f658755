namespace AutoLocalization
{
    // Compared with SettingsManager.LanguageIndex, so in the same order.
    public enum LanguageType
    {
        Arabic,
        English
    }
}
