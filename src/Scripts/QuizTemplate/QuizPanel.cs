/*
 * Serializable data for a question, its per-language text and its answers. QuizPanel itself only
 * holds container objects and true/false audio clips, and it has no methods.
 */
using System;

namespace QuizTemplate
{
    using UnityEngine;
    using Template;

    [Serializable]
    public class Answer
    {
        public AnsweElement answeElement;
        [TextArea(5, 5)] public string Answers;

        [TextArea(5, 5)] public string feedback;

        public bool showFeedBack;
        public Sprite feedbackSprite;
    }

    [Serializable]
    public class Question
    {
        public Languages language;
        [TextArea(5, 5)] public string question;
        [TextArea(5, 5)] public string fixquestion;


        public Answer[] answers;
    }

    public class QuizPanel : MonoBehaviour
    {
        public GameObject feedbackContainer;

        public GameObject questionContainer;

        public AudioClip trueAnswer;
        public AudioClip falseAnswer;
    }
}
