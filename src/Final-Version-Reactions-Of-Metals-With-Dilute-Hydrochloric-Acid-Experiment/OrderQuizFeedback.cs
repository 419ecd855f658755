/*
 * Holds feedback strings; HandleOrderQuiz uses index 0 for a correct answer and 1 for a wrong one.
 */
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class OrderQuizFeedback : MonoBehaviour
    {
        public string[] texts;
    }
}
