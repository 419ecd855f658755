namespace Watch_collenchyma_cells
{
    // The languages, numbered as SettingsManager.LanguageIndex (0 Arabic, 1 English).
    public enum Language
    {
        Ar,
        En
    }
}
