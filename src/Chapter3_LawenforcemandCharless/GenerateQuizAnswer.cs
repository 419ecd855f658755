/*
 * Writes a time, formatted to four decimals, as the expected answer of both quizzes; for example,
 * 3.4292f becomes "3.4292".
 */
using UnityEngine;

namespace MovOnAir
{
    public class GenerateQuizAnswer : MonoBehaviour
    {
        [SerializeField]
        Quiz q;
        [SerializeField]
        Quiz qEng;
        public void Generate(float time)
        {
            q.answer = time.ToString("0.0000");
            qEng.answer = time.ToString("0.0000");
        }
    }
}
