/*
 * Shows a float in a TextMeshPro label using its default string form.
 */
using TMPro;
using UnityEngine;

namespace Determine_the_amount
{
    public class TubeValue : MonoBehaviour
    {
        public TextMeshProUGUI tubeValue;

        public void SetValue(float value)
        {
            tubeValue.text = value.ToString();
        }
    }
}
