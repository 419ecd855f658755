/*
 * Serializable records for experiment data. Experiment describes one experiment entry, and
 * ExpirmentData is the per-run record that ExpirmentDataManager fills and turns into JSON with
 * JsonUtility. UserExpirmentsData wraps that record with a classroom id for submission. The
 * teacher question classes describe quiz questions as received, with their answers, and the
 * answers sent back for each question.
 */
using System.Collections.Generic;
namespace Template
{
    [System.Serializable]
    public class ExperimentData
    {
        public Experiment[] experiments;
    }

    [System.Serializable]
    public class Experiment
    {
        /// <summary>
        /// id, lecture_id, content_id, mobile_version and attempts_remaining are ints; every other
        /// field is a string, including dates and maxAttempts.
        /// </summary>
        public int id;
        public int lecture_id;
        public string name;
        public string description;
        public string content_type;
        public int content_id;
        public string path;
        public string order;
        public string additional;
        public string created_at;
        public string updated_at;
        public string deleted_at;
        public string published ; 
        public string remove_experiment ;
        public string starts_at ;
        public string ends_at ;
        public string maxAttempts ;
        public string classroom_id ;
        public string section_id ;
        public string mobile_url ;
        public string mobile_name ;
        public string number_id ;
        public string image ;
        public int mobile_version ;
        public int attempts_remaining ;

    }   
    [System.Serializable]
    public class UserExpirmentsData
    {
        public string classroom_id;
        public ExpirmentData data ;
    }


    [System.Serializable]
    public class ExpirmentData
    {
        public string idExp;
        public string languageExp;

        public float time;
        public float safty;
        /// <summary>
        /// Holds the enum name written by ExpirmentDataManager's ExpiremntType setter.
        /// </summary>
        public string expiremntType;

        /// <summary>
        /// A percentage that ExpirmentDataManager only allows to rise.
        /// </summary>
        public int progress;
        /// <summary>
        /// Changing it through ExpirmentDataManager records step time and may send this record.
        /// </summary>
        public int finalInstruction;
        public float maxStep;

        public QuizData quizData;
        /// <summary>
        /// Filled by ExpirmentDataManager.SetStepTime, which always appends new entries at the end.
        /// </summary>
        public System.Collections.Generic.List<StepTimeData> stepTimeDatas;

        public string payload;
        public string userComment;
        public int userRate;
    
    }

    [System.Serializable]
    public class StepTimeData
    {
        public int stepIndex;
        /// <summary>
        /// Whole seconds spent on the step, taken from truncated timer values.
        /// </summary>
        public int time;
    }


    [System.Serializable]
    public class TeacherQuestionResult
    {
        public string type;
        public string _token;
        public string quiz_id;
        public string section_unity_quizzes_id;
        /// <summary>
        /// Each entry carries a question id and the answers given for that question.
        /// </summary>
        public TeacherQuestionResultData[] answer_unity;
    }
    [System.Serializable]
    public class TeacherQuestionResultData
    {
        public string type;
        public string question_id;
        public List<AnswerQuestion> answers;
    }
    [System.Serializable]
    public class TeacherQuestionReceve
    {
        public string type;
        public string title;
        public string quiz_id;
        public string section_unity_quizzes_id;
        public TeacherQuestionReceveData[] questions;
    }
    [System.Serializable]
    public class TeacherQuestionReceveData
    {
        public string type;
        public string question;
        public string question_id;
        /// <summary>
        /// The answers offered for the question, each with its mark and ids.
        /// </summary>
        public AnswerQuestion[] answers;
    }
    [System.Serializable]
    public class AnswerQuestion
    {
        public string answer;
        public string mark;
        public string answer_id;
        public string question_id;
    }
}
