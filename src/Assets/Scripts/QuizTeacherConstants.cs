/*
 * Compile-time string constants for the quiz phases pre and post and for the question types.
 */
using UnityEngine;
public class QuizTeacherConstants : MonoBehaviour {
    public const string PRE = "pre",
                        POST = "post",
                        OMEOFMANY = "Choose One Of Many",
                        MULTIPLEOFMANY = "Choose Multiple Of Many",
                        ESSAY = "Essay";
}
