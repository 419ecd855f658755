namespace QuizFive
{
    // The kinds of question (the headers of QuestionElment's fields).
    public enum TypeQuestion
    {
        MultipleChoice,
        InputField,
        DropDown,
        MixDI,
        DragDropSort
    }

    // What a drag-sort item shows: its text or its sprite.
    public enum TypeElmentDrag
    {
        Text,
        Sprite
    }
}
