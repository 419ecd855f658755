/*
 * Shows x and y rounded to four decimals and shifts the panel vertically by index i.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PointValues : MonoBehaviour
{
    [SerializeField] private Text xValue, yValue;

    RectTransform rectTransform;

    public void SetData(float x, float y, int i)
    {
        rectTransform = gameObject.GetComponent<RectTransform>();
        // Rounding to four places turns, for example, 0.123456 into 0.1235.
        xValue.text = (Mathf.Round(x * 10000f) / 10000f).ToString();
        yValue.text = (Mathf.Round(y * 10000f) / 10000f).ToString();

        // The current Y is multiplied by i, so i = 0 moves it to 0, and repeated calls compound
        // the offset.
        rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, 
            rectTransform.anchoredPosition.y* i);
    }
}
