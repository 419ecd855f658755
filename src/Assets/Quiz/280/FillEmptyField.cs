/*
 * Holds one fill-in answer. When editing ends, the input's text is copied into answer, and
 * CheckAnswer requires an exact, case-sensitive match with the correctAnswer given to SetData.
 */
using TMPro;
using UnityEngine;

namespace Quiz
{
    public class FillEmptyField : MonoBehaviour
    {
        public string correctAnswer;

        public string answer;

        public TMP_InputField inputField;
        private void Start()
        {
            inputField.onEndEdit.AddListener(delegate { GetUserAnswer(); });
        }

        private void GetUserAnswer()
        {
            answer = inputField.text;
        }

        public void SetData(string a)
        {
            correctAnswer = a;
        }

        public bool CheckAnswer()
        {
            if (correctAnswer.Equals(answer))
            {
                return true;
            }

            return false;
        }
    }
}
