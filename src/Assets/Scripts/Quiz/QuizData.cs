using System;
using TMPro;
using UnityEngine;

namespace Quiz
{
    // The kind of question the quiz manager builds: answer buttons, cards dragged onto slots,
    // drop-downs inside the text, fields to fill in, or drop-downs and fields mixed
    public enum QuizType
    {
        ChoseAnswer,
        DragAndDrop,
        FillEmptyFeild,
        ChoseFromDropDown,
        Mixed,
    }

    // A part of a drop-down question: a drop-down to choose from, or plain text between them
    public enum ItemsType
    {
        DropDown,
        Text,
    }

    // A part of a mixed question: a field to fill in, a drop-down, or plain text
    public enum Mixed
    {
        InpuField,
        DropDown,
        Text,
    }

    [Serializable]
    public class Answer
    {
        public string text;
        public Sprite sprite;
        public string feedbackText;
        public int mark;
    }

    [Serializable]
    public class DraggableCardItem
    {
        public string text;
        public int draggbelIndex;
        public int itemSlotIndex;
    }

    [Serializable]
    public class ChoseFromDropDown
    {
        public ItemsType type;
        public string text;
        public string[] dropDownItems;
        public int correctIndex;
    }

    [Serializable]
    public class FillInputField
    {
        public bool createInputFiled;
        public string questionText;
        public string correctAnswer;
    }

    [Serializable]
    public class MixedItem
    {
        public Mixed type;
        public string text;
        public FillInputField fillInputField;
        public ChoseFromDropDown choseFromDropDown;
    }

    [Serializable]
    public class Question
    {
        public QuizType quizType;
        public int quizPanelindex;
        public string questionText;
        public AudioClip questionSound;
        public bool showHint;
        public string hintText;
        public Sprite hintImage;
        public bool showFeedBack;
        public AudioClip feedSound;
        public string correctFeedBackMsg;
        public string wrongFeedBackMsg;
        public Answer[] answers;
        public DraggableCardItem[] draggableCards;
        public ChoseFromDropDown[] choseFromDropDowns;
        public FillInputField[] fillInputFields;
        public MixedItem[] mixed;
    }

    // The questions of one language with the fonts and spacing they are shown in
    [Serializable]
    public class QuestionLocalize
    {
        public Question[] questions;
        public int lineSpace;
        public int FontSize;
        public float FontSizeTMP;
        public TMP_FontAsset tmpFont;
    }
}
