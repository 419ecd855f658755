/*
 * Tweens this object onto a focus transform and back to init, blocking camera controls and UI in
 * the meantime. FocusOn leaves the tools close-up if it is active, hides the timer and points
 * panels, and disables the helper buttons and CameraMovement. It then moves and rotates the object
 * over one second. FocusOff reverses the UI changes and re-enables CameraMovement only when the
 * return move completes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Template
{
    public class CameraFucosOnObject : MonoBehaviour
    {

        public GameObject focusOn;
        public GameObject[] focusOnArray;
        CameraMovement cameraMove;
        public Transform init;
        private void Awake()
        {
            cameraMove = GetComponent<CameraMovement>();
        }
        public void FocusOn()
        {
            // -1 selects focusOn; any other index selects an entry of focusOnArray.
            FocusOn(-1);
        }
        public void FocusOn(int index)
        {

            if (ZoomToTools.instance && ZoomToTools.instance.IsToolsZoom)
            {
                ZoomToTools.instance.ZoomToTable(false);
            }

            UIReferncePanels.instance.maskImg.SetActive(true);
            UIReferncePanels.instance.timerThroughExp.SetActive(false);
            UIReferncePanels.instance.pointPanel.SetActive(false);
            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(false, null, false);
            }
            else
            {
                UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = false;
            }
            // CameraMovement stays off until FocusOff's return move completes.
            cameraMove.enabled = false;
            transform.DOMove(index == -1 ? focusOn.transform.position : focusOnArray[index].transform.position, 1, false);
            transform.DORotateQuaternion(index == -1 ? focusOn.transform.rotation : focusOnArray[index].transform.rotation, 1);
        }

        public void FocusOff()
        {

            if (ZoomToTools.instance && ZoomToTools.instance.IsToolsZoom)
            {
                ZoomToTools.instance.ZoomToTable(false);
            }

            UIReferncePanels.instance.maskImg.SetActive(false);
            UIReferncePanels.instance.timerThroughExp.SetActive(true);
            UIReferncePanels.instance.pointPanel.SetActive(true);
            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(true, null, false);
            }
            else
            {
                UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = true;
            }
            // Stops any unfinished focus tween so it does not compete with the return tweens.
            transform.DOKill(false);
            transform.DOMove(init.transform.position, 1, false).OnComplete(() => cameraMove.enabled = true);
            transform.DORotateQuaternion(init.transform.rotation, 1);
        }
        /// <summary>
        /// Context-menu entries for trying focus on and off.
        /// </summary>
        [ContextMenu("Set Focus")]
        public void Set()
        {
            FocusOn();
        }
        [ContextMenu("Set Focus OFF")]
        public void SetOFf()
        {
            FocusOff();
        }
    }
}
