/*
 * Clicking the button shows or hides the value panel, and SetData forwards coordinates to the
 * PointValues display.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Point : MonoBehaviour
{
    public int index;
    public Button button;
    public PointValues pointValues;

    public GameObject pointValue;
    void Start()
    {
        button.onClick.AddListener(TaskOnClick);
    }

    public void SetData(float x, float y, int i)
    {
        pointValues.SetData(x, y, i);
    }

    /// <summary>
    /// The panel toggles: hidden if visible, shown if hidden.
    /// </summary>
    void TaskOnClick()
    {
        if (pointValue.activeSelf)
        {
            pointValue.SetActive(false);
            return;
        }
        pointValue.SetActive(true);
    }
}
