/*
 * Gathers the template's shared enums, serializable data structs and xAPI string constants. The
 * structs hold plain public fields that Unity's serializer can read and write: experiment join
 * data, login requests, request results and per-story audio lists. XAPIConstants pairs readable
 * verb phrases with verb IRIs and activity-type IRIs, and also holds action labels for spoon,
 * funnel, ethanol and lighter actions. Enum members take the values 0, 1, 2 and so on by position
 * unless set explicitly, as SceneIndex does.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace Template
{
    // Deep Link Type
    public enum DeepLinkType
    {
        /// <summary>
        /// Default is 0, so an unset DeepLinkType field holds Default.
        /// </summary>
        Default,
        Competition,
        View,
        Individual
    }

    // Sych to LMS
    [System.Serializable]
    public struct ExperimentJoin
    {
        /// <summary>
        /// The ids are kept as strings. If the struct is serialized with Unity's JsonUtility, each
        /// field name becomes a JSON key, so renaming a field changes the serialized form.
        /// </summary>
        public string id;
        public string classroom_id;
        public string section_id;
    }

    [System.Serializable]
    public struct ExperimentJoinCompetition
    {
        /// <summary>
        /// This struct carries only id and competition_experiment_id, with no classroom or section
        /// fields.
        /// </summary>
        public string id;
        public string competition_experiment_id;
    }

    /// <summary>
    /// Non comes last, so its value is 2. A defaulted field of this type holds Instruction (0), not
    /// Non.
    /// </summary>
    public enum ExpiremntType
    {
        Instruction,
        WithoutInstruction,
        Non,
    }

    // Solution type 
    public static class MaterialsSolution
    {
        /// <summary>
        /// Values are numbered from 0 by position, with Water at 0 and NH4OH at 28. Adding or
        /// reordering members shifts the integers that Unity stores for serialized enum fields.
        /// </summary>
        public enum MaterialType
        {
            Water,
            Glucose,
            Fructose,
            Sucrose,
            Benedict,
            HCL,
            NaOH,
            IKI,
            Starch,
            Iodine,
            vitaminC,
            OrangeJuice,
            Pineapple,
            SportDrink,
            NaturalOrangeJuice,
            DistilledWater,
            Fenul,
            NAHOCO,
            H2SO4,
            ZincNitrate,
            CopperNitrate,
            MagnesiumNitrate,
            MixSolotion,
            NaCl,
            NH4Cl,
            FeCl3,
            KSCN,
            CoCl2,
            NH4OH
        }

        /// <summary>
        /// MaterilasDry.NH4Cl is 0 while MaterialType.NH4Cl is 24. Casting this value to
        /// MaterialType by its integer therefore gives Water, not NH4Cl.
        /// </summary>
        public enum MaterilasDry
        {
            NH4Cl,
        }
    }

    // Enum for Message Size Type 
    public enum MessageSize
    {
        /// <summary>
        /// Samll is 0, so an unset MessageSize field defaults to it.
        /// </summary>
        Samll,
        Mid,
        Large,
    }

    public enum ProjectType
    {
        Bellalia,
        UAE,
        Itch,
        DrametecPlus
    }

    public enum QuizType
    {
        ChoseAnswer,
        DragAnswer,
        Drag,
    }

    [System.Serializable]
    public struct Result
    {
        /// <summary>
        /// A default Result has success set to false and token set to null.
        /// </summary>
        public bool success;
        public string token;
    }

    [System.Serializable]
    public struct UserLogin
    {
        /// <summary>
        /// Both fields are public, so with Unity's JsonUtility their names become the JSON keys.
        /// </summary>
        public string username;
        public string password;
    }
    public enum SceneIndex
    {
        /// <summary>
        /// The values are set explicitly, so casting to int gives 0 for Menu and 1 for Experiment
        /// whatever the order of the members.
        /// </summary>
        Menu = 0,
        Experiment = 1,
    }

    /// <summary>
    /// Axis, MoveAxis and RotationAxis share the same members but are separate types. A value of
    /// one becomes another only by a cast, which maps by integer: X is 0, Y is 1 and Z is 2.
    /// </summary>
    public enum Axis
    {
        X,
        Y,
        Z,
    }

    public enum MoveAxis
    {
        X,
        Y,
        Z,
    }

    public enum MoveType
    {
        /// <summary>
        /// MoveAll sits between MoveY and MoveZ, so MoveZ is 3, not 2. A cast from MoveAxis.Z (2)
        /// therefore gives MoveAll.
        /// </summary>
        MoveX,
        MoveY,
        MoveAll,
        MoveZ,
    }

    public enum RotationAxis
    {
        X,
        Y,
        Z,
    }

    public enum PipetteType
    {
        Pipe,
        Beaker,
    }

    // Story
    [System.Serializable]
    public struct AudiosList
    {
        /// <summary>
        /// Wrapping the list in a serializable struct lets a list of these structs hold a clip list
        /// per entry, which Unity cannot serialize as a bare nested list.
        /// </summary>
        public List<AudioClip> audio;
    }

    //Types of accounts
    public enum TypeAPI
    {
        IndividualFree,
        IndividualPaid,
        Schools,
        Tenant

    }

    // XAPI Types
    public enum TypeVerbKey
    {
        StepComplete,
        Button,
    }

    public static class XAPIConstants
    {

        #region xAPI Verbs

        /// <summary>
        /// Some phrases begin or end with a space: CompletedVerb ends after "Step " and pressedVerb
        /// starts with one. Text joined to them keeps that separating space.
        /// </summary>
        public const string OpenedVerb = "Experiment opened";
        public const string CompletedVerb = "completed Step ";
        public const string pressedVerb = " Button pressed";
        public const string pausedVerb = "paused Button pressed";

        public const string ExpTypeInstructionVerb = "Experiment type Instructions Button pressed ";
        public const string ExpTypeWithoutInstructionVerb = "Experiment type Without Instructions Button pressed";
        public const string RestartButtonVerb = "Restart Button pressed";
        public const string SafetytButtonVerb = "Safety Button pressed";
        public const string ObjectiveButtonVerb = "Objective Button pressed";
        public const string MaginifyButtonVerb = "Magnify Button pressed";
        public const string ResetCameraButtonVerb = "Reset Camera Button pressed";
        public const string SettingButtonVerb = "Setting Button pressed";
        public const string SecondSafetyButtonVerb = "Second Safety Button pressed";
        public const string SwitchCameraButtonVerb = "Switch Camera Button pressed";
        public const string QuizButtonVerb = "Quiz Button pressed";
        public const string HintButtonVerb = "Hint Button pressed";
        public const string RestartEndExpButtonVerb = "Restart End Experiment Button pressed";
        public const string SfxButtonVerb = "SFX Button pressed";
        public const string instructionButtonVerb = "Instructions Sound Button pressed";

        public const string QuizAnswerVerb = "passed Quiz ";
        public const string QuizAnswerWrongVerb = "Failed Quiz ";
        public const string NextButtonVerb = "Next Button pressed";
        public const string PreviousButtonVerb = "Back Button pressed";
        public const string YesButtonVerb = "Yes Restart Button pressed";
        public const string NOButtonVerb = "NO Restart Button pressed";

        public const string QuestionAnswerWrongVerb = "Question: Wrong Answer";
        public const string QuestionAnswerTrueVerb = "Question: True Answer";

        #endregion


        #region Verb Keys
        //Open experiment
        public const string OpenedVerbKey = "http://activitystrea.ms/schema/1.0/open";

        //Start
        public const string StartedVerbKey = "http://activitystrea.ms/schema/1.0/start";

        //Complete Step
        public const string CompletestepVerbKey = "http://adlnet.gov/expapi/verbs/completed";

        //Pressed Button
        public const string pressedVerbKey = "http://lrs-verbs.example/xAPI/verb/pressed";

        //Paused Button
        public const string pausedVerbKey = "http://id.tincanapi.com/verb/paused";

        //Viewed 
        public const string ViewedVerbKey = "http://id.tincanapi.com/verb/previewed";

        //Close experiemnt
        public const string ClosedVerbKey = "http://activitystrea.ms/schema/1.0/close";

        //Quize Answer
        public const string FailedVerbKey = "http://adlnet.gov/expapi/verbs/failed";
        /// <summary>
        /// Paired with FailedVerbKey, this gives the two outcome verbs for a quiz answer.
        /// </summary>
        public const string passedVerbKey = "http://adlnet.gov/expapi/verbs/passed";

        /// <summary>
        /// Both experiment-type keys hold the same IRI as pressedVerbKey, so statements for these
        /// buttons use the pressed verb. Only the phrases ExpTypeInstructionVerb and
        /// ExpTypeWithoutInstructionVerb tell them apart.
        /// </summary>
        public const string ExpTypeInstructioVerbKey = "http://lrs-verbs.example/xAPI/verb/pressed";
        public const string ExpTypeWithoutInstructioVerbKey = "http://lrs-verbs.example/xAPI/verb/pressed";

        #endregion


        #region Definition Keys
        /// <summary>
        /// These are the activity-type IRIs for steps, alerts, events and questions.
        /// </summary>
        public const string stepDef = "http://id.tincanapi.com/activitytype/step";

        public const string alertDef = " http://activitystrea.ms/schema/1.0/alert";

        public const string eventDef = "http://activitystrea.ms/schema/1.0/event";

        public const string questionDef = "http://activitystrea.ms/schema/1.0/question";

        /// <summary>
        /// From here the region holds action labels rather than IRIs. They cover filling and
        /// emptying a spoon of baking soda or sugar, mixing, the funnel and sand, adding ethanol
        /// and lighting.
        /// </summary>
        public const string FillSpoonWithBakingSoda = "Fill Spoon With Baking Soda";
        public const string EmptySpoonWithBakingSoda = "Empty Spoon With Baking Soda";

        public const string FillSpoonWithSugar = "Fill Spoon With Sugar";
        public const string EmptySpoonWithSugar = "Empty Spoon With Sugar";

        public const string MixSpoon = "Spoon Mixed The Mixture";


        public const string Funneel = "Funnel Added On Sand";
        public const string Mixture = "Mixture Added To Sand";


        public const string Ethanool = "Ethanool Added To Mixture";
        public const string Lighter = "Light The Mixture";

        /// <summary>
        /// QuickButton and ResetFocusButton are complete phrases ending in "Button pressed", like
        /// the button verbs above.
        /// </summary>
        public const string QuickButton = "Quick Interaction Button pressed";

        public const string ResetFocusButton = "Reset Focus Button pressed";

        public const string FiringON = "Gaz On";
        public const string FiringOff = "Fire Off";

        #endregion
    }
}
