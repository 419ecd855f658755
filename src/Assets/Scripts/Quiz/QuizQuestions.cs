using System;
using TMPro;
using UnityEngine;

namespace Quiz
{
    // The kinds of question the quiz builds.
    public enum QuizType
    {
        ChoseAnswer,
        DragAndDrop,
        FillEmptyFeild,
        ChoseFromDropDown,
        Mixed
    }

    // What a line of a dropdown question holds: a dropdown to choose from, or plain text.
    public enum ItemsType
    {
        DropDown,
        Text
    }

    // What a line of a mixed question holds: an input field, a dropdown, or plain text.
    public enum Mixed
    {
        InpuField,
        DropDown,
        Text
    }

    [Serializable]
    public class QuizAnswer
    {
        public string text;
        public Sprite sprite;
        public int mark;
        public string feedbackText;
    }

    [Serializable]
    public class QuizDraggableCard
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
    public class QuizQuestion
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
        public QuizAnswer[] answers;
        public QuizDraggableCard[] draggableCards;
        public ChoseFromDropDown[] choseFromDropDowns;
        public FillInputField[] fillInputFields;
        public MixedItem[] mixed;
    }

    // The questions of one language, with the fonts and sizes they are shown in.
    [Serializable]
    public class QuestionLocalize
    {
        public QuizQuestion[] questions;
        public int lineSpace;
        public int FontSize;
        public float FontSizeTMP;
        public TMP_FontAsset tmpFont;
    }
}
