using System;
using System.Collections.Generic;
namespace Template
{
#if DUPLICATE_DECLARATIONS // left out: Template.ExpiremntType stands in Assets/Scripts/Template/ConstantsEnums.cs with the members its callers use
    public enum ExpiremntType
    {
        NoInstruction,
        Non,
        WithoutInstruction,
        AutoExp,
        none 
    }
#endif
    [Serializable]
    public class TryExpirmentData
    {
        public float time;
        public float safty;
        public ExpiremntType expiremntType;
        public int progress;
        public float finalInstruction;
        public QuizData quizData;
    }
    [Serializable]
    public class EventsButtons
    {
        public string buttonsName;
        public int countClicked;
    }
    [Serializable]
    public class QuizData
    {
        public float fullMark;
        public List<QuizElement> quiz;
        
    }
    [Serializable]
    public class QuizElement
    {
        public float markQuiz;
        public bool answerStatus;
    }

}
