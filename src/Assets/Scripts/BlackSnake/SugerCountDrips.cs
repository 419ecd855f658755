/*
 * Counts one drip per CountDrips call and shows the running total in the TextMeshPro text.
 */
using TMPro;
using UnityEngine;

namespace BlackSnake
{
    public class SugerCountDrips : MonoBehaviour
    {
        [SerializeField]
        TextMeshPro counterText;

        int count;

        public void CountDrips()
        {
            count++;
            counterText.text = count.ToString();
        }
    }
}
