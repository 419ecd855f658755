/*
 * Pans a ScrollRect's content sideways in fixed steps between minValue and maxValue, and moves a
 * lens image the opposite way by one screen step for each pan step that actually changed the
 * content. Start caches both starting x positions, and MoveLeft and MoveRight then work only from
 * those cached values, so any position other code writes is overwritten on the next call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Img
{
    public class ScrollImage : MonoBehaviour
    {
        public ScrollRect ScrollRect;
        public float incrementValue;
        public float minValue;
        public float maxValue;
        private float currentValue;
        private float currentScreenValue;
        public float incrementScreenValue;
        public Image lensImage;

        void Start()
        {
            currentValue = ScrollRect.content.anchoredPosition.x;
            currentScreenValue = lensImage.GetComponent<RectTransform>().anchoredPosition.x;
        }
        public void MoveLeft()
        {
            float previousValue = currentValue;
            currentValue += incrementValue;
            currentValue = Mathf.Clamp(currentValue, minValue, maxValue);
            // The content's y is forced to 0 here, whatever it was before.
            ScrollRect.content.anchoredPosition = new Vector2(currentValue, 0);
            // The lens moves only when clamping did not pin the value. With max 100, current 95
            // and step 10, the first call clamps 105 to 100 and moves both; a second call stays at
            // 100 and leaves the lens where it is.
            if (currentValue != previousValue)
                currentScreenValue -= incrementScreenValue;
            lensImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(currentScreenValue, 0);
        }
        public void MoveRight()
        {
            float previousValue = currentValue;
             currentValue -= incrementValue;
            currentValue = Mathf.Clamp(currentValue, minValue, maxValue);
            ScrollRect.content.anchoredPosition = new Vector2(currentValue, 0);
            print("Crrunt val: " + currentScreenValue);
             // Same rule as MoveLeft with the signs swapped: the content goes down by
             // incrementValue and the lens goes up by incrementScreenValue.
             if (currentValue != previousValue)
                currentScreenValue += incrementScreenValue;
            lensImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(currentScreenValue, 0);
            print("Crrunt val after: " + currentScreenValue);
        }
    }
}
