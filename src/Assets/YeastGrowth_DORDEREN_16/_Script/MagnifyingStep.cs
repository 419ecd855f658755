/*
 * ShowYeast focuses the camera, shows the yeast sprite and the close button, and enables the
 * magnifier's collider. Pressing the close button ends the focus, frees the magnifier for dragging
 * and repositioning, hides the yeast and completes the current step.
 */
using UnityEngine;
using UnityEngine.UI;

namespace YeastGrowth_DORDEREN_16
{
    public class MagnifyingStep : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer yeast;
        [SerializeField] private GameObject magnifying;
        [SerializeField] private Template.CameraFucosOnObject onObject;
        [SerializeField] private Button closeCamera;

        private void Start()
        {
            // StopFoucs is private, so this click is the only way it runs.
            closeCamera.onClick.AddListener(StopFoucs);    
        }

        public void ShowYeast()
        {
            closeCamera.gameObject.SetActive(true);
            onObject.FocusOn(0);
            yeast.gameObject.SetActive(true);
            magnifying.GetComponent<Collider>().enabled = true;
        }

        void StopFoucs()
        {
            closeCamera.gameObject.SetActive(false);
            onObject.FocusOff();
            // The magnifier's drag and fixed state are cleared here so it can be picked up again.
            magnifying.GetComponent<Template.DragGameObject>().blockDrag = false;
            magnifying.GetComponent<Template.FixObject>().isFixed = false;
            magnifying.GetComponent<Template.RepostionObject>().enabled = true;
            yeast.gameObject.SetActive(false);
            StepsOrderManager.instance.SetStepCompleted();
        }

    }
}
