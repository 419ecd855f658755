/*
 * Watches two rows of input fields, one for a wooden cube and one for a metal cube, and reacts
 * when a row is filled. Each row has a set used under language index 0 and an EN set. Start
 * registers the same end-of-edit handler on every field, and the public type decides which row
 * that handler checks. The first time a row's fields are all non-empty, its cube object is shown,
 * the tools are hidden, the tips are cleared and the filling solution is decreased by 50, with its
 * fullAmmountFill reset to 0, before the cube manager's coroutine restarts. The woodRow and
 * metalRow flags make each row fire only once, and the close button's step completion needs both.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ArchimedesPrinciple
{
    public class CheckRowsComplete : MonoBehaviour
    {
        /// <summary>
        /// Selects which row FieldsCompleteChange checks. AllCubes, the default, matches neither
        /// case, so edits do nothing until this is set to wood or metal.
        /// </summary>
        public CubeMatieral type = CubeMatieral.AllCubes;
        /// <summary>
        /// Assigned in Start, not Awake, so it holds whichever instance started last.
        /// </summary>
        public static CheckRowsComplete instance;
        [SerializeField] TMP_InputField[] woodField;
        [SerializeField] TMP_InputField[] metalField;
        [SerializeField] TMP_InputField[] woodFieldEN;
        [SerializeField] TMP_InputField[] metalFieldEN;
        [SerializeField] GameObject[] tips;
        [SerializeField] GameObject woodCube, metalCube;
        [SerializeField] RemoveTools tools;
        [SerializeField] Template.FillingSolotion solotion;
        public Button closeButton;
        /// <summary>
        /// Latched true the first time each row completes. They stop the reward from repeating, and
        /// GoNext requires both.
        /// </summary>
        bool woodRow, metalRow;
        void Start()
        {
            instance = this;
            // Listeners are added here once. Calling FillCompleted again would register every
            // handler a second time.
            FillCompleted();
            // The close button is wired to advance only when this starts at instruction 10. At any
            // other index it gets no listener from here.
            if (Template.ListInstructionsManager.instance.currentIndex == 10)
            {
                closeButton.onClick.AddListener(GoNext);
            }
        }

        public void FillCompleted()
        {
            // Every field in all four arrays runs the same check after an edit. The edited text is
            // ignored and the whole row is scanned again.
            foreach (TMP_InputField item in woodField)
            {
                item.onEndEdit.AddListener(a =>
                {
                    FieldsCompleteChange();
                });
            }
            foreach (TMP_InputField item in metalField)
            {
                item.onEndEdit.AddListener(a =>
                {
                    FieldsCompleteChange();
                });
            }
            foreach (TMP_InputField item in woodFieldEN)
            {
                item.onEndEdit.AddListener(a =>
                {
                    FieldsCompleteChange();
                });
            }
            foreach (TMP_InputField item in metalFieldEN)
            {
                item.onEndEdit.AddListener(a =>
                {
                    FieldsCompleteChange();
                });
            }
        }

        void FieldsCompleteChange()
        {
            // Both sets of the chosen material are checked. Either set completing can trigger the
            // cube, because the two sets share one row flag.
            switch (type)
            {
                case CubeMatieral.wood:
                    WoodFields();
                    WoodEnglishFields();
                    break;
                case CubeMatieral.metal:
                    MetalFields();
                    MetalEnglishFields();
                    break;
                default:
                    break;
            }
        }

        void WoodFields()
        {
            // The non-EN wood fields count only under language index 0. The EN check below has no
            // language test.
            if (Template.SettingsManager.instance.LanguageIndex == 0)
            {
                bool sendToCube = false;
                // sendToCube ends true only if every field has text, and the first empty field
                // breaks out with false. An empty array leaves it false, so that row never
                // completes.
                for (int i = 0; i < woodField.Length; i++)
                {
                    if (woodField[i].text == string.Empty)
                    {
                        sendToCube = false;
                        break;
                    }
                    else
                    {
                        sendToCube = true;
                    }
                }
                // The woodRow test makes this run once, even if the fields are edited again or the
                // EN set also completes.
                if (sendToCube && !woodRow)
                {
                    woodCube.SetActive(true);
                    tools.InActiveAll();
                    SharingValues();
                    woodRow = true;
                }
            }
        }
        void WoodEnglishFields()
        {
            bool sendToCube = false;
            for (int i = 0; i < woodFieldEN.Length; i++)
            {
                if (woodFieldEN[i].text == string.Empty)
                {
                    sendToCube = false;
                    break;
                }
                else
                {
                    sendToCube = true;
                }
            }
            if (sendToCube && !woodRow)
            {
                woodCube.SetActive(true);
                tools.InActiveAll();
                SharingValues();
                woodRow = true;
            }
        }
        void MetalFields()
        {
            // Same rule as WoodFields, applied to the metal row: the non-EN fields count only
            // under language 0, every field must be non-empty, and the reward fires once.
            if (Template.SettingsManager.instance.LanguageIndex == 0)
            {
                bool sendToCube = false;
                for (int i = 0; i < metalField.Length; i++)
                {
                    if (metalField[i].text == string.Empty)
                    {
                        sendToCube = false;
                        break;
                    }
                    else
                    {
                        sendToCube = true;
                    }
                }
                if (sendToCube && !metalRow)
                {
                    metalCube.SetActive(true);
                    tools.InActiveAll();
                    SharingValues(); metalRow = true;
                }
            }
        }
        void MetalEnglishFields()
        {
            bool sendToCube = false;
            for (int i = 0; i < metalFieldEN.Length; i++)
            {
                if (metalFieldEN[i].text == string.Empty)
                {
                    sendToCube = false;
                    break;
                }
                else
                {
                    sendToCube = true;
                }
            }
            if (sendToCube && !metalRow)
            {
                metalCube.SetActive(true);
                tools.InActiveAll();
                SharingValues();
                metalRow = true;
            }
        }

        /// <summary>
        /// Shared reward for either row. It hides every tip, takes 50 off the filling solution and
        /// zeroes fullAmmountFill, then starts the cube manager's ReActiveNow coroutine on this
        /// component.
        /// </summary>
        void SharingValues()
        {
            foreach (GameObject item in tips)
            {
                item.SetActive(false);
            }
            solotion.Decrease(50);
            solotion.fullAmmountFill = 0;
            StartCoroutine(CubsManager.instance.ReActiveNow());
        }

        void GoNext()
        {
            // Completes the instruction only after both rows have fired. Pressing close earlier
            // does nothing.
            if (woodRow && metalRow)
            {
                Template.ListInstructionsManager.instance.SetComplete();
            }
        }
    }
}
