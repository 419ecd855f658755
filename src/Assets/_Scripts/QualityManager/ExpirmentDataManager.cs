/*
 * Scene singleton that owns the current run's ExpirmentData, exposes most of its fields as
 * properties and adds rules on top: Progress only rises, ExpiremntType also stores its name as
 * text, and a changed FinalInstruction records time per step and may submit the record. Scores are
 * worked out on each read from the progress slider and the quiz mark. Submission goes through
 * APIManager, either as a competition entry or as a classroom entry. CallSubmit keeps a JSON copy
 * in PlayerPrefs under "ExpirmentData" when sending fails and deletes it on success. Start fills
 * MaxStep from the first instructions language, resets the type and sets Safty to 100.
 */
using UnityEngine;
namespace Template
{
    public class ExpirmentDataManager : MonoBehaviour
    {
        public static ExpirmentDataManager instance;
        public string expirmentId;
        public ExpirmentData userExpirmentsData;
        public TeacherQuestionResult preTeacherQuestionResult;
        public TeacherQuestionResult postTeacherQuestionResult;
        /// <summary>
        /// Whole-second timer value at the last SetStepTime, used to measure each step's share of
        /// the time.
        /// </summary>
        private int lastTime = 0;
        public int scoreSteps = 0;
        public int scoreQuiz = 0;
        public int scorePoint = 0;
        public ExpiremntType expiremntType = ExpiremntType.Non;
        public string FinelStepTimeText
        {
            // Gives the same text as TimeToString(); the int cast drops the fractional part of
            // Time.
            get { return TimeToString((int)Time) + ""; }
        }
        public string TimeToString()
        {
            return TimeToString((int)Time);
        }
        /// <summary>
        /// Splits seconds into hours, minutes and seconds, each padded to at least two digits.
        /// Example: 3725 gives 3725 % 60 = 5 seconds, 3725 / 60 = 62 minutes, 62 / 60 = 1 hour and
        /// 62 % 60 = 2 minutes, so "01:02:05".
        /// </summary>
        public string TimeToString(int time)
        {
            int secondsOnly = 0;
            int minusOnly = 0;
            int hourlyOnly = 0;
            secondsOnly = time % 60;
            minusOnly = (int)(time / 60);
            hourlyOnly = (int)(minusOnly / 60);
            minusOnly = minusOnly % 60;
            return string.Format("{0:00}:{1:00}:{2:00}", hourlyOnly, minusOnly, secondsOnly);
        }
        public int ScorePoint
        {
            // The step score is the slider's progress as a fraction times scoreSteps, truncated,
            // and this getter only ever raises scorePoint. Example: progress 50 with scoreSteps 20
            // gives 10. Without a ProgressSlider it returns 0 but keeps the stored scorePoint.
            get
            {
                if (ProgressSlider.instance)
                {
                    if (scorePoint < (int)((ProgressSlider.instance.GetProgress() / 100f) * scoreSteps))
                    {
                        scorePoint = (int)((ProgressSlider.instance.GetProgress() / 100f) * scoreSteps);
                    }
                    return scorePoint;
                }
                return 0;
            }
        }
        public string UserComment
        {
            get { return userExpirmentsData.userComment; }
            set { userExpirmentsData.userComment = value; }
        }
        public int UserRate
        {
            get { return userExpirmentsData.userRate; }
            set { userExpirmentsData.userRate = value; }
        }
        public int QuizPoint
        {
            get
            {
                // FullMark is a float, so the division keeps fractions: FullMark 50 with scoreQuiz
                // 80 gives 0.5 * 80 = 40.
                return (int)((FullMark / 100) * scoreQuiz);
            }
        }
        /// <summary>
        /// Reading this runs the ScorePoint getter, which may raise scorePoint.
        /// </summary>
        public int TotalPoints { get { return ScorePoint + QuizPoint; } }


        public string IdExp
        {
            get { return userExpirmentsData.idExp; }
            set { userExpirmentsData.idExp = value; }
        }
        public float Time
        {
            get { return userExpirmentsData.time; }
            set { userExpirmentsData.time = value; }
        }

        public float Safty
        {
            get { return userExpirmentsData.safty; }
            set { userExpirmentsData.safty = value; }
        }

        public ExpiremntType ExpiremntType
        {
            get { return expiremntType; }
            // Set the type through this property so the serialized string follows the enum;
            // writing the expiremntType field directly leaves the string unchanged.
            set
            {
                userExpirmentsData.expiremntType = value.ToString();
                expiremntType = value;
            }
        }

        public int Progress
        {
            get { return userExpirmentsData.progress; }
            set
            {
                // Lower values are ignored: after 30, setting 20 keeps 30.
                if (value > userExpirmentsData.progress)
                {
                    userExpirmentsData.progress = value;
                }
            }
        }

        public int FinalInstruction
        {
            get { return userExpirmentsData.finalInstruction; }
            set
            {
                // Setting the same value again does nothing, so no step time is recorded and
                // nothing is sent.
                if (value != userExpirmentsData.finalInstruction)
                {
                    userExpirmentsData.finalInstruction = value;
                    // Runs after the new value is stored, so SetStepTime sees the new instruction
                    // number.
                    SetStepTime();

                    // With a Bridge whose stepRequestType is false, only the first and last steps
                    // are sent; with MaxStep 12, only the values 1 and 12 send. Without a Bridge,
                    // or with stepRequestType true, every change sends.
                    if (Bridge.instance && !Bridge.instance.stepRequestType)
                    {
                        if (value == 1 || value == MaxStep)
                        {
                            SendDataToBackEnd();
                        }
                    }
                    else
                    {
                        SendDataToBackEnd();
                    }
                }
            }
        }

        public QuizData QuizData
        {
            get { return userExpirmentsData.quizData; }
            set
            {
                userExpirmentsData.quizData = value;
            }
        }
        public string LanguageExp
        {
            get { return userExpirmentsData.languageExp; }
            set { userExpirmentsData.languageExp = value; }
        }
        public string payload
        {
            get { return userExpirmentsData.payload; }
            set { userExpirmentsData.payload = value; }
        }

        public float MaxStep
        {
            get { return userExpirmentsData.maxStep; }
            set { userExpirmentsData.maxStep = value; }
        }

        public float FullMark
        {
            // Reads through quizData, so QuizPoint depends on quizData being present.
            get { return userExpirmentsData.quizData.fullMark; }
            set
            {
                userExpirmentsData.quizData.fullMark = value;
            }
        }

        public System.Collections.Generic.List<StepTimeData> StepTimeDatas
        {
            get { return userExpirmentsData.stepTimeDatas; }
            set { userExpirmentsData.stepTimeDatas = value; }
        }

        private void Awake()
        {
            instance = this;
        }
        private void OnDestroy()
        {
            instance = null;
        }
        private void Start()
        {
            // Relies on ListInstructionsManager.instance already existing and takes the step count
            // of its first language.
            MaxStep = ListInstructionsManager.instance.instructionsLanguages[0].instructions.Length;
            // Goes through the property so the stored type string is set too.
            ExpiremntType = ExpiremntType.Non;
            Safty = 100;
        }
        public void SendDataToBackEnd()
        {
            // Only DrametecPlus projects send; with no ProjectManager in the scene, sending goes
            // ahead.
            if (ProjectManager.instance)
            {
                if (ProjectManager.instance.projectType != ProjectType.DrametecPlus)
                {
                    return;
                }
            }

            string dataAsJson = JsonUtility.ToJson(userExpirmentsData);
            if (ProcessDeepLinkManager.instance)
            {
                // Competition deep links submit the bare record and stop here; in every other case
                // the record is wrapped with the current classroom id.
                if (ProcessDeepLinkManager.instance.type==DeepLinkType.Competition)
                {
                    APIManager.instance.SubmitDataCompetition(userExpirmentsData, CallSubmit);
                    return;
                }
            }
            APIManager.instance.SubmitData(new UserExpirmentsData
            {
                classroom_id = AssetBundlesHandler.instance.currentClassroomId,
                data = userExpirmentsData
            }
            , CallSubmit);
        }
        public void CallSubmit(bool success)
        {
            if (success)
            {
                // Success removes any saved copy; failure overwrites it with the record as it
                // stands now.
                PlayerPrefs.DeleteKey("ExpirmentData");
            }
            else
            {
                PlayerPrefs.SetString("ExpirmentData", JsonUtility.ToJson(userExpirmentsData));
            }
        }

        /// <summary>
        /// Once FinalInstruction is 2 or more, adds the seconds since lastTime to the previous
        /// step, appending a new entry when the list is shorter than that step number. Example:
        /// lastTime 0, Time 30.7 and FinalInstruction 2 append {stepIndex 1, time 30}; at Time 50
        /// with FinalInstruction 3 it appends {2, 20}; going back to 2 at Time 60 adds 10 to the
        /// first entry.
        /// </summary>
        public void SetStepTime()
        {
            if (lastTime < Time)
            {
                if ((FinalInstruction - 1) > 0)
                {
                    if (StepTimeDatas.Count < FinalInstruction - 1)
                    {
                        StepTimeDatas.Add(new StepTimeData
                        {
                            stepIndex = FinalInstruction - 1,
                            time = (int)Time - lastTime
                        });
                    }
                    else
                    {
                        // List positions match stepIndex - 1 only while steps rise one at a time,
                        // because appends always go to the end.
                        StepTimeDatas[FinalInstruction - 2].time += ((int)Time - lastTime);
                    }
                }
                // Updated even when no entry changes, as at step 1, so that stretch of time is not
                // counted later.
                lastTime = (int)Time;
            }
        }


        /// <summary>
        /// Any type other than WithoutInstruction is reported as "Instruction".
        /// </summary>
        public string TypePlay()
        {
            switch (expiremntType)
            {
                case ExpiremntType.Non:
                    return "Instruction";
                case ExpiremntType.WithoutInstruction:
                    return "WithoutInstruction";
            }
            return "Instruction";
        }

    }
}
