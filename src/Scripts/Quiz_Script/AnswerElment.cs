/*
 * Serializable pairing of a language with an answer and a fixTextAnswer string.
 */
using System;
using UnityEngine;


namespace QuizTemplate
{
    [Serializable]
    public class AnswerElment
    {
        public Languages languages;
        public string answer;
        public string fixTextAnswer;
    }

}
