/*
 * Plus and minus buttons step one shared position through two parallel arrays, starting at 2.
 * value holds the alpha for blurAlpha and tubeValues holds the tube positions. Each step tweens
 * the tube to the new position over 2 seconds and applies the matching alpha to the image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Astronomical_telescope
{
    public class SwticherEvent : MonoBehaviour
    {
        public GameObject tube;
        public Button plusButton;
        public Button nigtiveButton;
        public Image blurAlpha;
        public float[] value;
        Color imageColor;
        /// <summary>
        /// Both indices start at 2 and always move together, so each array needs at least three
        /// entries. With five entries each, plus goes 2→3→4 and then stops, and minus goes back
        /// down to 0.
        /// </summary>
        int index = 2;
        int tubeIndex = 2;
        public Transform[] tubeValues;
        // Start is called before the first frame update
        void Start()
        {
            plusButton.onClick.AddListener(IncreaseBlurValue);
            nigtiveButton.onClick.AddListener(DecreaseBlurValue);
            // Color is a struct, so this copy keeps the image's RGB and only its alpha is changed
            // per step.
            imageColor = blurAlpha.color;
        }

        public void DecreaseBlurValue()
        {
            if (index > 0 && tubeIndex > 0)
            {
                index--;
                tubeIndex--;
                tube.transform.DOMove(tubeValues[tubeIndex].position, 2f);
                imageColor.a = value[index];
                blurAlpha.color = imageColor;
            }

        }
        public void IncreaseBlurValue()
        {
            // Both bounds are checked, so the shorter of value and tubeValues sets the upper
            // limit.
            if (index < value.Length - 1 && tubeIndex < tubeValues.Length - 1)
            {
                index++;
                tubeIndex++;
                tube.transform.DOMove(tubeValues[tubeIndex].position, 2f);
                imageColor.a = value[index];
                blurAlpha.color = imageColor;

            }
        }
    }
}
