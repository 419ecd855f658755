/*
 * Marks the current step completed when the button is clicked, then shows the main panel and hides
 * this object.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;


namespace VitaminCTesting1 {

public class CloseQuiz : MonoBehaviour
{
    [SerializeField] 
    private Button closeButton;

    private void Awake() {
        closeButton.onClick.AddListener(CloseButtonClick);

    }

    private void CloseButtonClick() {
        StepsOrderManager.instance.SetStepCompleted();
        UIReferences.instance.mainPanel.SetActive(true);
        gameObject.SetActive(false);
       
    }
}
}
