/*
 * Drives a clipboard worksheet for liquid densities. Clicking the clipboard moves it to a reading
 * position, shows its canvas and locks the helper controls behind a mask, unless camera rotation,
 * zoom, a quiz panel, a running tween, focus or an occupied scale blocks the click. Typed
 * densities are checked against the constants in MaterialMass, with one wrong try allowed before
 * the right value is filled in. When all three liquids are accepted and the burette is filled, the
 * step order manager advances. Delayed actions run through CorotinePause objects that are created
 * in Start and released in OnDestroy.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using Template;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

namespace LiquidDensity
{
    public class ClipBoardManager : MonoBehaviour
    {

        public static ClipBoardManager instance;
        /// <summary>
        /// These tables map each liquid to its mass and volume text objects. Awake fills them from
        /// the public text fields at the end of the class, and water has no entry.
        /// </summary>
        public Dictionary<MaterialType, TextMeshPro> textMassTable = new Dictionary<MaterialType, TextMeshPro>();
        public Dictionary<MaterialType, TextMeshPro> textVolumeTable = new Dictionary<MaterialType, TextMeshPro>();

        public GameObject canves;

        public WeightCalculator weightCalculator;

        public GameObject page1; 
        public GameObject page2; 

        public GameObject page1Texts;
        public GameObject page2Texts;


        public GameObject calculator;
        public CalclauteManager calclautorManager;
        public GameObject CalcTablet;


        public AudioClip correct;
        public AudioClip wrong;

        public Image img1;
        public Image img2;

        public Color correctColor = Color.green;
        public Color wrongColor = Color.red;

        /// <summary>
        /// The counter is shared by all three density checks. A miss on one liquid uses up the
        /// allowed miss for the next, and the counter resets to zero only when an answer is
        /// auto-filled.
        /// </summary>
        private int errorCounter;

        /// <summary>
        /// Each flag is set once that liquid's density is accepted. All three must be true before
        /// CorrectAnswer advances the step.
        /// </summary>
        private bool isCornSyrupCalc;
        private bool isCornOliCalc;
        private bool isEthanoCalc;

        public Transform ClipBordPos;
        /// <summary>
        /// These values are recorded in Awake so that PutClipBordBack can return the clipboard to
        /// its starting pose.
        /// </summary>
        private Vector3 OrgClipBordPos;
        private Vector3 OrgClipBordRot;

        private bool isOpen;
        private AudioSource source;

        private bool goSubNext1;
        private bool goSubNext2;

        /// <summary>
        /// Each pause pairs a delay with a callback. Within this class, only flipPage is triggered,
        /// through NextPage.
        /// </summary>
        CorotinePause flipPage;
        CorotinePause closeNote;
        CorotinePause goNext;
        CorotinePause stepCompleted;

        void Start()
        {
            // Each pause gets its delay in seconds and its callback. StartEvents here is matched
            // by OnDestroyEvents in OnDestroy.
            flipPage = new CorotinePause(2f, FlipPage);
            flipPage.StartEvents();
            closeNote = new CorotinePause(2f, CloseNote);
            closeNote.StartEvents();
            goNext = new CorotinePause(2f, GoNext);
            goNext.StartEvents();
            stepCompleted = new CorotinePause(1f, StepCompleted);
            stepCompleted.StartEvents();
        }

        void OnDestroy()
        {
            flipPage.OnDestroyEvents();
            closeNote.OnDestroyEvents();
            goNext.OnDestroyEvents();
            stepCompleted.OnDestroyEvents();
        }

        /// <summary>
        /// Registers the singleton and builds the text tables. The starting position and rotation
        /// are captured before any click can move the clipboard.
        /// </summary>
        void Awake()
        {
            source = GetComponent<AudioSource>();
            instance = this;

            textMassTable.Add(MaterialType.Ethanol, EthanolM);
            textMassTable.Add(MaterialType.CornOil, CornOliM);
            textMassTable.Add(MaterialType.CornSyrup, CornSyrupM);

            textVolumeTable.Add(MaterialType.Ethanol, EthanolV);
            textVolumeTable.Add(MaterialType.CornOil, CornOliV);
            textVolumeTable.Add(MaterialType.CornSyrup, CornSyrupV);

            OrgClipBordPos = transform.position;
            OrgClipBordRot = transform.rotation.eulerAngles;
        }

        /// <summary>
        /// Each guard returns before anything changes, so a blocked click leaves the helper
        /// controls and mask as they were.
        /// </summary>
        void OnMouseDown()
        {
            if (FPSManager.instance.cameraMove.isRotateCamera)
            {
                return;
            }


            if (FPSManager.instance.indexCamera != 0)
            {
                return;
            }

            if (ZoomControl.instance.active)
            {
                return;
            }

            if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
            {
                return;
            }

            if (DOTween.IsTweening(this) || isFocus)
            {
                return;
            }


            if (weightCalculator.isOccupied || isOpen)
            {
                return;
            }

            // If a HelperPanel exists, its buttons are disabled through it. Otherwise the helper
            // panel button is made non-interactable directly.
            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(false, null, true);
            }
            else
            {
                UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = false;
            }

            UIReferncePanels.instance.maskImg.SetActive(true);

            if (!weightCalculator.isOccupied && !isOpen) {

                isOpen = true;
                canves.SetActive(true);
                // Position and rotation both take 1.5 s, so they finish together.
                transform.DOMove(ClipBordPos.position, 1.5f).SetEase(Ease.OutBack);
                transform.DORotate(ClipBordPos.rotation.eulerAngles, 1.5f);

                // Reports the opening as an xAPI statement with the completed verb and an empty
                // extra value.
                XAPISender.instance.SendLRSEvent("Paper opened", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
                onOpenClipBoard.Invoke();
            }
        }

        /// <summary>
        /// Reverses OnMouseDown: it restores the helper controls, hides the mask and the canvas at
        /// once, and tweens the clipboard back over 1.5 s. isOpen is cleared right away, before the
        /// return tween ends.
        /// </summary>
        public void PutClipBordBack()
        {
            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(true, null, false);
            }
            else
            {
                UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = true;
            }

            UIReferncePanels.instance.maskImg.SetActive(false);

            isOpen = false;
            transform.DOMove(OrgClipBordPos, 1.5f).SetEase(Ease.InBack);
            transform.DORotate(OrgClipBordRot, 1.5f);

            canves.SetActive(false);

            XAPISender.instance.SendLRSEvent("Paper close", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            onCloseClipBoard.Invoke();
        }


        /// <summary>
        /// Toggles the calculator tablet. It either activates it and raises it to y 1.4, or lowers
        /// it to y 0.85 and deactivates it when that 0.5 s tween completes.
        /// </summary>
        public void ShowCalcOrHide()
        {
            if (DOTween.IsTweening(CalcTablet))
            {
                return;
            }

            if (!CalcTablet.activeInHierarchy)
            {
                CalcTablet.SetActive(true);
                CalcTablet.transform.DOMoveY(1.4f, 0.5f).SetEase(Ease.OutBack);
            }
            else
            {
                CalcTablet.transform.DOMoveY(0.85f, 0.5f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    CalcTablet.SetActive(false);
                });
            }

        }

        /// <summary>
        /// Lowers the tablet without checking its state. If the tablet is already inactive, the
        /// tween still runs and the callback deactivates it again.
        /// </summary>
        public void HideCalc()
        {
            CalcTablet.transform.DOMoveY(0.85f, 0.5f).SetEase(Ease.InBack).OnComplete(() =>
            {
                CalcTablet.SetActive(false);
            });
        }

        /// <summary>
        /// Returns to page one before putting the clipboard back, so the next opening starts there.
        /// </summary>
        void CloseNote()
        {
            PageOne();
            PutClipBordBack();
        }

        /// <summary>
        /// The manager first completes the step with its sub-step check, then records the step
        /// object.
        /// </summary>
        void GoNext()
        {
            StepsOrderManager.instance.StepCompletedAndCheckForSubSteps();
            StepsOrderManager.instance.StepObjectCompleted();
        }

        void StepCompleted()
        {
            StepsOrderManager.instance.SetStepCompleted();
        }


        /// <summary>
        /// The flip is not immediate: FlipPage runs after the 2 s flipPage delay.
        /// </summary>
        public void NextPage()
        {
            flipPage.StartCorotinePause();
        }

        public void PageTwo()
        {
            page1.SetActive(false);
            page2 .SetActive(true);
        }

        public void PageOne()
        {
            page1.SetActive(true);
            page2.SetActive(false);
        }

        /// <summary>
        /// Shows page one and its texts, hides page two and its texts, clears and hides the
        /// calculator, then gives the view back to the camera lens manager's main camera.
        /// </summary>
        void FlipPage()
        {
            page1.SetActive(true);
            page1Texts.SetActive(true);
            page2.SetActive(false);
            page2Texts.SetActive(false);

            calclautorManager.clearCalc();
            calculator.SetActive(false);

            EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
        }

        /// <summary>
        /// Compares the typed value with MaterialMass.CornSyrup (1.4) using exact float equality.
        /// float.Parse follows the current culture and throws on empty or non-numeric text.
        /// Example: typing 1.40 parses to 1.4 and is accepted. Typing 1.5 while errorCounter is 0
        /// turns the field red and shows the reminder. A second wrong try writes 1.4 into the field
        /// and accepts it.
        /// </summary>
        public void ValidateCornSyrupDensity()
        {
            if (MaterialMass.CornSyrup == float.Parse(CornSyrupD.text))
            {
                isCornSyrupCalc = true;
                CorrectAnswer(CornSyrupD);
            }
            else
            {
                if (errorCounter < 1)
                {
                    errorCounter++;
                    CornSyrupD.image.color = wrongColor;
                    MessageRobot.instance.ShowTextMessageWith("DLawReminder", false, 3f);
                }
                else
                {
                    errorCounter = 0;
                    CornSyrupD.text =  MaterialMass.CornSyrup.ToString();

                    isCornSyrupCalc = true;
                    CorrectAnswer(CornSyrupD);
                }
            }
        }

        /// <summary>
        /// Uses the same one-miss flow as the corn syrup check, against 0.922.
        /// </summary>
        public void ValidateCornOilDensity()
        {
            if (MaterialMass.CornOil == float.Parse(CornOliD.text))
            {
                isCornOliCalc = true;
                CorrectAnswer(CornOliD);
            }
            else
            {
                if (errorCounter < 1)
                {
                    errorCounter++;
                    MessageRobot.instance.ShowTextMessageWith("DLawReminder", false, 3f);
                    CornOliD.image.color = wrongColor;
                }
                else
                {
                    errorCounter = 0;
                    CornOliD.text = MaterialMass.CornOil.ToString();

                    isCornOliCalc = true;
                    CorrectAnswer(CornOliD);
                }
            }
        }

        /// <summary>
        /// Uses the same one-miss flow, against 0.79.
        /// </summary>
        public void ValidateEthanolDensity()
        {
            if (MaterialMass.Ethanol == float.Parse(EthanolD.text))
            {
                isEthanoCalc = true;
                CorrectAnswer(EthanolD);
            }
            else
            {
                if (errorCounter < 1)
                {
                    errorCounter++;

                    EthanolD.image.color = wrongColor;
                    MessageRobot.instance.ShowTextMessageWith("DLawReminder", false, 3f);
                }
                else
                {
                    errorCounter = 0;
                    EthanolD.text = MaterialMass.Ethanol.ToString();

                    isEthanoCalc = true;
                    CorrectAnswer(EthanolD);
                }
            }
        }

        /// <summary>
        /// If the burette is not filled, this returns early and the field stays editable and
        /// uncolored. The caller's flag stays true either way, and an auto-filled value stays in
        /// the field.
        /// </summary>
        void CorrectAnswer(TMP_InputField field)
        {
            if (!StepsOrderManager.instance.IsBuretteFilled()) return;

            field.interactable = false;
            field.image.color = Color.green;

            if (isCornSyrupCalc && isCornOliCalc && isEthanoCalc)
            {
                StepsOrderManager.instance.StepCompletedAndCheckForSubSteps();
            }           
        }


        /// <summary>
        /// Marks the step with the given index complete on the step order manager.
        /// </summary>
        public void NextStep(int index)
        {
            StepsOrderManager.instance.SetStepCompleted(index);
        }

        /// <summary>
        /// These are the labels the mass and volume tables point to. The water input fields have no
        /// table entries and no validation in this class.
        /// </summary>
        public TextMeshPro CornSyrupM;
        public TextMeshPro CornOliM;
        public TextMeshPro EthanolM;

        public TMP_InputField WaterEM;
        public TMP_InputField WaterFM;
        public TMP_InputField WaterM;

        public TextMeshPro CornSyrupV;
        public TextMeshPro CornOliV;
        public TextMeshPro EthanolV;

        public TMP_InputField WaterV;
        public TMP_InputField CornSyrupD;
        public TMP_InputField CornOliD;
        public TMP_InputField EthanolD;

        /// <summary>
        /// These events are raised as the last action of opening and closing the clipboard, after
        /// the xAPI statement is sent.
        /// </summary>
        public UnityEvent onOpenClipBoard;
        public UnityEvent onCloseClipBoard;

        /// <summary>
        /// The field is hidden from the Inspector. While it is true, OnMouseDown ignores clicks.
        /// </summary>
        [HideInInspector]
        public bool isFocus;
    }
}
