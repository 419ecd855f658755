/*
 * On every value change, compares the dropdown with the index held by a DropDownItem. A correct
 * choice shows correctImage, hides wrongImage, locks the dropdown, marks the item completed and
 * raises onDone. A wrong choice shows wrongImage.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace metal_properties;

public class DropDownField : MonoBehaviour
{
    public TMP_Dropdown dropdown;

    public DropDownItem correctAnswers;

    public Image correctImage;

    public Image wrongImage;

    public UnityEvent onDone;

    private void Start()
    {
        // The listener ignores the new-value argument, and CheckAnswer reads dropdown.value
        // itself.
        dropdown.onValueChanged.AddListener(delegate
        {
            CheckAnswer();
        });
    }

    private void CheckAnswer()
    {
        if (dropdown.value == correctAnswers.index)
        {
            correctImage.gameObject.SetActive(value: true);
            wrongImage.gameObject.SetActive(value: false);
            dropdown.interactable = false;
            correctAnswers.completed = true;
            onDone.Invoke();
        }
        else
        {
            wrongImage.gameObject.SetActive(value: true);
        }
    }
}
