/*
 * Counts up from zero on each ChangeCountValue call and shows the new total in countText.
 */
using TMPro;
using UnityEngine;

namespace Heateing_Curve
{
    public class CounterBeaker : MonoBehaviour
    {
        public TextMeshPro countText;
        private int count = 0;

        public void ChangeCountValue()
        {
            count++;
            countText.text = count.ToString();
        }
    }
}
