namespace MainTable
{
    // What a table cell holds: plain text (the default), a dropdown or an input field.
    public enum cellType
    {
        Text,
        DropDown,
        InputField
    }
}
