/*
 * Runs the microscope step: when the object named "microscope_slide" enters this trigger, it is
 * locked from dragging, tweened onto the stage while the light brightens, and the camera then
 * moves to the microscope view and the step is marked complete. Public methods move the camera
 * between the microscope, eyepiece, filled and starting positions and show or hide the table and
 * calculator, with the three bool flags recording what is shown. CamInitPos is only captured in
 * CloseCam, so CamBack returns to the starting view only after a slide has been placed.
 */
using DG.Tweening;
using System.Collections;
using Template;
using UnityEngine;

namespace CellDivision
{
    public class MicroscopeManager : MonoBehaviour
    {
        /// <summary>
        /// Compared with the entering object's name; CompareTo returning 0 means the names are
        /// equal.
        /// </summary>
        private const string microString = "microscope_slide";
        public GameObject Cam;
        public Light pointLight;
        Vector3 CamInitPos;
        public Transform MicroCamPos;
        public Transform CamFillPos;
        public Transform microscopeSlidePos;
        public Transform eyeCamPos;
        public GameObject ZoomManager;
        public GameObject ScopeCanvse;
        public GameObject Canves;
        public GameObject table;
        public GameObject calculator;
        /// <summary>
        /// The new keyword hides the inherited Component.collider member; cached in Start so
        /// OnMouseDown can disable it.
        /// </summary>
        new Collider collider;
        [HideInInspector]
        public bool isTableShowen, isScreenFilled, isCalcShowen;
        /// <summary>
        /// Set when a slide is placed and never cleared here; OnMouseDown ignores clicks until
        /// then.
        /// </summary>
        bool canClcik;

        // Start is called before the first frame update
        void Start()
        {
            collider = GetComponent<Collider>();
        }
        private void OnTriggerEnter(Collider other)
        {
           
            if(other.name.CompareTo(microString) == 0)
            {
                canClcik = true;
                // Blocking drag, disabling the slide's collider and unparenting it stop it from
                // being moved or retriggering, and let the world-space tweens below run unaffected
                // by its old parent.
                other.GetComponent<DragGameObjectCellExp>().blockDrag = true;
                other.enabled = false;
                other.transform.parent = null;
                ZoomManager.SetActive(true);
                other.transform.DOMove(microscopeSlidePos.position, 0.7f);
                other.transform.DORotate(microscopeSlidePos.rotation.eulerAngles,.7f);
                pointLight.DOIntensity(7, .7f);
                // The 0.5 s delay means the camera starts moving while the 0.7 s slide tween is
                // still running.
                StartCoroutine(CloseCam(.50f));
                XAPISender.instance.SendLRSEvent("add  Allium root tip onion to microscope  ");
            }
        }
        public IEnumerator CloseCam(float delay)
        {
            CamInitPos = Cam.transform.position;
            yield return new WaitForSeconds(delay);
            // Masks the UI and disables helper buttons during the move, falling back to the panel
            // button when no HelperPanel instance exists; Scope, FillScreen and OnMouseDown repeat
            // this block.
            UIReferncePanels.instance.maskImg.SetActive(true);
            if(HelperPanel.instance)
                HelperPanel.instance.EnDisButtons(false);
            else
                UIReferncePanels.instance.helperPanelButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
            ClickManager.instance.canClick = true;
            StepsOrderManager.instance.SetStepCompleted();
            Cam.transform.DOMove(MicroCamPos.position, 1.5f).SetEase(Ease.OutCirc);
        }
        public void Scope()
        {
            UIReferncePanels.instance.maskImg.SetActive(true);
            if (HelperPanel.instance)
                HelperPanel.instance.EnDisButtons(false);
            else
                UIReferncePanels.instance.helperPanelButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Cam.transform.DOMove(eyeCamPos.position, 1.5f).SetEase(Ease.OutCirc)
                .OnComplete(()=> 
                {
                    // The eyepiece overlay appears only after the 1.5 s camera move finishes.
                    ScopeCanvse.SetActive(true);
                });

        }
        public void BackFromScope()
        {
            // The overlay is hidden immediately, before the camera starts back to the microscope
            // view.
            ScopeCanvse.SetActive(false);
            Cam.transform.DOMove(MicroCamPos.position, 1.5f).SetEase(Ease.OutCirc);
        }
        public void CamBack()
        {
            Cam.transform.DOMove(CamInitPos, 1.5f).SetEase(Ease.OutCirc);
            // Turns ClickManager clicks off again and restores the buttons that OnMouseDown
            // blocked.
            ClickManager.instance.canClick = false;
            BlockButtonsManager.instance.Interactive(true);

        }
        public void FillScreen()
        {
            UIReferncePanels.instance.maskImg.SetActive(true);
            if (HelperPanel.instance)
                HelperPanel.instance.EnDisButtons(false);
            else
                UIReferncePanels.instance.helperPanelButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Cam.transform.DOMove(CamFillPos.position, 1.5f).SetEase(Ease.OutCirc);
            // Set at once, not when the 1.5 s tween ends.
            isScreenFilled = true;
        }
        public void UnFillScreen()
        {
            Cam.transform.DOMove(MicroCamPos.position, 1.5f).SetEase(Ease.OutCirc);
            isScreenFilled = false;

        }
        public void ShowTable()
        {
            table.SetActive(true);
            isTableShowen = true;

        }
        public void HideTable()
        {
            table.SetActive(false);
            isTableShowen = false;

        }
        public void ShowCalc()
        {
            calculator.SetActive(true);
            // Slides to local x 0.18 with an overshoot; isCalcShowen turns true only after the 0.6
            // s tween completes.
            calculator.transform.DOLocalMoveX(0.18f, .6f)
                .SetEase(Ease.OutBack)
                .OnComplete(()=> 
                {
                    isCalcShowen = true;
                });
        }
        public void HideCalc()
        {
            // The object is deactivated and the flag cleared only at the end, so isCalcShowen
            // stays true during the slide-out.
            calculator.transform.DOLocalMoveX(0.65f, .6f)
                .SetEase(Ease.InBack)
                .OnComplete(() =>
                {
                    isCalcShowen = false;
                    calculator.SetActive(false);
                });
        }
        void OnMouseDown()
        {
            if (!canClcik) return;
            UIReferncePanels.instance.maskImg.SetActive(true);
            if (HelperPanel.instance)
                HelperPanel.instance.EnDisButtons(false);
            else
                UIReferncePanels.instance.helperPanelButton.GetComponent<UnityEngine.UI.Button>().interactable = false;

            // Disabling this collider stops further clicks and triggers, so this path runs once.
            collider.enabled = false;
            ClickManager.instance.canClick = true;
            Cam.transform.DOMove(MicroCamPos.position, 1.5f).SetEase(Ease.OutCirc);
            BlockButtonsManager.instance.Interactive(false);

        }
    }
}
