namespace QuizTemplate
{
    // How an answer is given: a button, a dropdown or an input field.
    public enum AnswerType
    {
        Button,
        DropDown,
        InputField
    }
}
