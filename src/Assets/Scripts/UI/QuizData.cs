using System;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    [Serializable]
    class Answer
    {
        public string text;
        public int mark;
    }
    [Serializable]
    class Slots
    {
        public int index;
    }
    [Serializable]
    class DraggedItem
    {
        public string text;
        public int orderIndex;
    }

    [Serializable]
    class Question
    {
        public QuizType quizType;
        public string text;
        public Sprite sprite;
        public AudioClip soundClip;
        public Answer[] answers;
        public Slots[] slots;
        public DraggedItem[] draggedItems;
        [Header("OnPlay Variable")]
        public int[] answersDragedOrder;
    }

    [Serializable]
    class QuestionLocalize
    {
        public Question[] questions;
        public int lineSpace;
        public Font font;
    }
   
    [Serializable]
    class Type
    {
        public QuestionLocalize[] questions;
    }

#if DUPLICATE_DECLARATIONS // left out: Template.QuizType stands in Assets/Scripts/Template/ConstantsEnums.cs
    public enum QuizType
    {
        ChoseAnswer,
        Drag,
        DragAnswer,
    }
#endif
}
