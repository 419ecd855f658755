/*
 * Closes the lens camera view when the button on this object is clicked. It switches FPSManager
 * back to the main camera, removes the helper camera, re-enables repositioning, hides the salt
 * image and completes this object's step.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace Salt
{
    public class NextStepButton : MonoBehaviour
    {
        [SerializeField] GameObject saltImage;
        [SerializeField] RepostionObject repostionObject;
        StepData stepData;
        UnityEngine.UI.Button button;

        void Awake()
        {
            stepData = GetComponent<StepData>();
            // Fetched in Awake so that the button exists before Start registers the click
            // listener.
            button = GetComponent<UnityEngine.UI.Button>();
            
        }
        void Start()
        {
            button.onClick.AddListener(CloseLensCamera);
        }

        void ButtonClcik()
        {
            CloseLensCamera();
        }

        private void CloseLensCamera()
        {
            FPSManager.instance.isMainCam = true;
            FPSManager.instance.RemoveHelperCamera();
            repostionObject.enabled = true;
            saltImage.SetActive(false);
            StepsOrderManager.instance.SetStepCompleted(stepData.stepIndex, 5, CloseLensCamera);
        }
    }
}
