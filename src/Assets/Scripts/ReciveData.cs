/*
 * Serializable data containers. ReciveData holds a token, an attempt limit, an error message, the
 * language, two integer scores, a step request type, a TeacherSettings block, pre and post
 * TeacherQuestionReceve objects, video URLs and a logo URL. The Serializable attribute lets
 * Unity's serializer, such as JsonUtility, fill nested classes by matching field names, so
 * renaming a field breaks that mapping.
 */
using System;
using Template;

[Serializable]
public class ReciveData
{
    public string _token;
    public string max_attempts;
    public string message_error;
    public string lang;
    public int scoreSteps;
    public int scoreQuiz;
    public string stepRequestType;
    public TeacherSettings teacherSetting;
    public TeacherQuestionReceve preTeacherQuestionReceve;
    public TeacherQuestionReceve postTeacherQuestionReceve;
    public string[] experimentVideoURL;
    public string logoURL;
}

/// <summary>
/// Every option here is a string, including on/off switches, so callers must parse each value
/// themselves.
/// </summary>
[Serializable]
public class TeacherSettings
{
    public string language_exp;
    public string expiremnt_type;
    public string quizInMenu;
    public string quizOnPanel;
    public string sfxSound;
    public string instructionsSound;
    public string muteSfxSound;
    public string muteinstructionsSound;
    public string rooming_mode;
    public string magnifyingGlass;
    public string camera_rotation;
    public string camera_zoom;
    public string safty_tools;
    public string helper_panel;
    public string hintSystem;
    public string teacherQuestionPrevious;
    public string studentNotes;
    public string experimentVideo;
    public string experimentRate;
}
