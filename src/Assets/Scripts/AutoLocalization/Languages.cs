// The app's languages, in the order of SettingsManager.LanguageIndex and of the translation sheet's columns.
// Declared outside any namespace: Template, QuizTemplate, HighlightTool and ExcelDataBase name it without a using.
public enum Languages
{
    Arabic,
    English
}
