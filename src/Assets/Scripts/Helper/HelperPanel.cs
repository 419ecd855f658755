/*
 * Wires the helper toolbar's buttons (magnifier, camera switch, rotation toggle, safety,
 * questions, notes) to camera, zoom and panel actions, and keeps their interactable states
 * consistent. Awake stores the singleton, caches the rotation icon and the two child labels, loads
 * the two rotation sprites from Resources and registers the click listeners; Start then fills the
 * labels through LanguageManagerUI. Most handlers return early while ZoomControl's magnifier is
 * active, and several close the magnifier first when the main camera is at its main view. Entering
 * rotation mode or camera index 1 calls EnDisButtons to lock the other buttons while the
 * triggering one stays usable, and leaving re-enables them; each handler reports its press to
 * XAPISender when one exists.
 */
using AutoLocalization;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Template
{
    public class HelperPanel :MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so the last HelperPanel to wake is the one other scripts reach.
        /// </summary>
        public static HelperPanel instance;
        public Button magnifyingGlass;
        public Button switchCameraButton;
        public Button resetCameraButton;
        public Button saftyButton;
        public Button questionsButton;
        public Button notesButton;
        public Button VideoButton;
        public GameObject panel;
        public Transform content;
        public GameObject button;
        public GameObject cameraRotateTutorial;
        public float time=10;
        [HideInInspector]
        public bool activeRoatateCamera;
        Image iconCameraRotation;
        Sprite onRotationCamera;
        Sprite offRotationCamera;
        TextMeshProUGUI rotationText;
        TextMeshProUGUI changeCameraText;
        /// <summary>
        /// These keys are looked up through LanguageManagerUI.GetMeaning; ResetCamera swaps between
        /// the two rotation keys, and the camera switch picks between the roaming and default keys
        /// by camera index.
        /// </summary>
        const string keyRotationOn = "CameraRotationText";
        const string keyRotationOff = "TurnOffRotationText";
        const string keyFPSOn = "RoamingModeText";
        const string keyMainCamOn = "DefaultModeText";
        private void Awake()
        {
            instance = this;
            // The reset button's children must be ordered: child 0 carries the icon Image, and
            // child 1 the label read further down.
            iconCameraRotation = resetCameraButton.transform.GetChild(0).GetComponent<Image>();
            // Both sprites must sit under a Resources folder at these paths; otherwise the "as
            // Sprite" cast leaves the fields null and ResetCamera assigns null to the icon.
            onRotationCamera = Resources.Load("UI/OnOfRoation/OnRotation", typeof(Sprite)) as Sprite;
            offRotationCamera = Resources.Load("UI/OnOfRoation/OffRotation", typeof(Sprite)) as Sprite;
            magnifyingGlass.onClick.AddListener(MagnifyingGlass);
            switchCameraButton.onClick.AddListener(SwitchCameraButtonClick);
            resetCameraButton.onClick.AddListener(ResetCamera);
            saftyButton.onClick.AddListener(SaftyButton);
            // The guard checks EventsManager, but the click itself goes through element 9 of the
            // UI object list for the current language index, whose object must carry a
            // SwitchOpenButton.
            notesButton.onClick.AddListener(() => { 
                if(EventsManager.instance) { 
                    UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[9].obj.GetComponent<SwitchOpenButton>().ClickButton(); }
            });
            // The questions button is optional; this check and the one in EnDisButtons let a scene
            // leave it unassigned.
            if(questionsButton)
            {
                questionsButton.onClick.AddListener(QuestionsButtonClcik);
            }
            rotationText = resetCameraButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>();
            changeCameraText = switchCameraButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>();
        }
        void Start()
        {
            // Labels start in the idle state: rotation is offered and roaming mode is offered.
            rotationText.text = LanguageManagerUI.instance.GetMeaning(keyRotationOn);
            changeCameraText.text = LanguageManagerUI.instance.GetMeaning(keyFPSOn);
        }
        void MagnifyingGlass() {
            // At camera index 1 the magnifier button has no effect at all, not even the analytics
            // event.
            if (FPSManager.instance.indexCamera == 1)
            {
                return;
            }
            // The magnifier is toggled only at the main view, yet the press is still reported
            // below even when nothing changed.
            if (FPSManager.instance.mainCamera.GetComponent<CameraMovement>().IsMainView())
            {
                print(FPSManager.instance.mainCamera.GetComponent<CameraMovement>().IsMainView());
                ZoomControl.instance.ActiveMagnifyingGlass();
            }
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Magnify Button pressed", ID.pressed, string.Empty);
            }
        }
        void SwitchCameraButtonClick() {
            if (ZoomControl.instance.active)
            {
                return;
            }
            // The switch below reads indexCamera after this call, so buttons and labels follow the
            // camera that is now active.
            FPSManager.instance.ActiveCurrentCamera();
            if(FPSManager.instance.mainCamera.GetComponent<CameraMovement>().IsMainView())
            {
                ZoomControl.instance.ActiveMagnifyingGlass(false);
            }
            // Index 0 enables every button, hides the mask and offers roaming; index 1 locks the
            // others, keeps the switch button clickable, shows the mask and offers default mode.
            // Any other index leaves buttons, mask and label unchanged.
            switch (FPSManager.instance.indexCamera)
            {
                case 0:
                    EnDisButtons(true, switchCameraButton,true);
                    UIReferncePanels.instance.maskImg.SetActive(false);
                    changeCameraText.text = LanguageManagerUI.instance.GetMeaning(keyFPSOn);
                    break;
                case 1:
                    EnDisButtons(false, switchCameraButton, true);
                    UIReferncePanels.instance.maskImg.SetActive(true);
                    changeCameraText.text = LanguageManagerUI.instance.GetMeaning(keyMainCamOn);
                    break;
            }
            // The rotation label is set to the "turn on" text after every switch, while
            // activeRoatateCamera itself is not changed here.
            rotationText.text = LanguageManagerUI.instance.GetMeaning(keyRotationOn);
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Switch Camera Button pressed", ID.pressed, string.Empty);
            }

        }
        public void ResetCamera()
        {
            if (ZoomControl.instance.active)
            {
                return;
            }
            if (FPSManager.instance.mainCamera.GetComponent<CameraMovement>().IsMainView())
            {
                ZoomControl.instance.ActiveMagnifyingGlass(false);
            }
            // The flag is flipped first so FPSManager receives the new state. Example: false
            // becomes true, rotation turns on, everything except this button locks, and the
            // tutorial appears.
            activeRoatateCamera = !activeRoatateCamera;
            FPSManager.instance.ActiveMoveCamera(activeRoatateCamera);
            if (activeRoatateCamera)
            {
                iconCameraRotation.sprite = onRotationCamera;
                UIReferncePanels.instance.maskImg.SetActive(true);
                EnDisButtons(false, resetCameraButton, true);
                cameraRotateTutorial.SetActive(true);
                rotationText.text = LanguageManagerUI.instance.GetMeaning(keyRotationOff);
            }
            else
            {
                iconCameraRotation.sprite = offRotationCamera;
                UIReferncePanels.instance.maskImg.SetActive(false);
                EnDisButtons(true, resetCameraButton, true);
                cameraRotateTutorial.SetActive(false);
                rotationText.text = LanguageManagerUI.instance.GetMeaning(keyRotationOn);
            }
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Reset Camera Button pressed", ID.pressed, string.Empty);
            }
            // The panel collapses back to its opener after every toggle.
            panel.SetActive(false);
            button.SetActive(true);
        }
        void SaftyButton() {
            if (ZoomControl.instance.active)
            {
                return;
            }
            // Checks run in order: magnifier open, then rotation mode, then the magnifier is
            // closed at the main view, and only after that does camera index 1 stop the handler.
            if (activeRoatateCamera)
            {
                return;
            }
            if (FPSManager.instance.mainCamera.GetComponent<CameraMovement>().IsMainView())
            {
                ZoomControl.instance.ActiveMagnifyingGlass(false);
            }
            if (FPSManager.instance.indexCamera == 1)
            {
                return;
            }
            
            // Runs only at camera index 0 or another index: the magnifier is closed, the camera
            // moves to position 0, and the safety panel replaces the helper panel, its opener and
            // the main local panel.
            ZoomControl.instance.ActiveMagnifyingGlass(false);
            FPSManager.instance.mainCamera.GetComponent<CameraMovement>().MoveToPos(0);
            UIReferncePanels.instance.safetyPanel.SetActive(true);
            UIReferncePanels.instance.helperPanel.SetActive(false);
            UIReferncePanels.instance.helperPanelButton.SetActive(false);
            UIReferncePanels.instance.mainLocalPanel.SetActive(false);
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Second Safety Button pressed", ID.pressed, string.Empty);
            }
        }
        void QuestionsButtonClcik() {
            if (ZoomControl.instance.active)
            {
                return;
            }
            UIReferncePanels.instance.quizFivePanel.SetActive(true);
        }
        /// <summary>
        /// Waits the given seconds, then leaves the same end state as ResetCamera: opener shown,
        /// panel hidden.
        /// </summary>
        IEnumerator CloseAfter(float time)
        {
            yield return new WaitForSeconds(time);
            button.SetActive(true);
            panel.SetActive(false);
        }
        /// <summary>
        /// Sets every toolbar button, optional ones only when assigned, plus ZoomToTools' zoom
        /// button and QuizTeacher's preButton when those exist, to active; afterwards btn, if
        /// given, gets activebtn. Example: EnDisButtons(false, resetCameraButton, true) locks
        /// everything except the reset button. Passing btn without the third argument disables that
        /// button too.
        /// </summary>
        public void EnDisButtons(bool active,Button btn = null,bool activebtn = false)
        {
            magnifyingGlass.interactable = active;
            resetCameraButton.interactable = active;
            switchCameraButton.interactable = active;
            saftyButton.interactable = active;
            if (questionsButton)
                questionsButton.interactable = active;
            notesButton.interactable = active;
            if(VideoButton)
                VideoButton.interactable = active;
            if (ZoomToTools.instance)
            {
                ZoomToTools.instance.zoomBtn.interactable = active;
            }
            if (QuizTeacher.instance)
            {
                QuizTeacher.instance.preButton.interactable = active;
                QuizTeacher.instance.preButton.interactable = active;
            }
            if (btn)
            {
                btn.interactable = activebtn;

            }
        }
    }
}
