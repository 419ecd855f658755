/*
 * When the close button is pressed, the code checks whether the current instruction step, 16
 * through 20, has all of its day's input fields filled, and if so completes that step. Each case
 * reads the step index from ListInstructionsManager and scans one of five field arrays in
 * TableFields. It then hides the matching day button in ChangeThrowDays for the current language,
 * marks the step done in StepsOrderTemplate and lets every bag be dragged without clamping.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BananaPeel_JO_276
{
    public class TabelUI : MonoBehaviour
    {
        /// <summary>
        /// Clicks on this button are the only trigger for OnEndEditFields set up here.
        /// </summary>
        public Button closeButton;
        public ChangeThrowDays changeThrow;
        /// <summary>
        /// Each bag is expected to carry both DragGameObject and ClampDragObjects, since the
        /// GetComponent results are used with no null check.
        /// </summary>
        public GameObject[] bags;
        public TableFields fields;

        private void Awake()
        {
            // Registering in Awake attaches the listener once, before any click can arrive.
            closeButton.onClick.AddListener(OnEndEditFields);
        }
        public void OnEndEditFields()
        {
            // Any index outside 16 to 20 matches no case, so the click does nothing.
            switch (ListInstructionsManager.instance.currentIndex)
            {
                case 16:
                    bool t = false;
                    if (ListInstructionsManager.instance.currentIndex == 16)
                    {
                        // The first empty field returns at once, leaving the step open so the user
                        // can fill it and press again; with texts "a", "", "b" it stops at the
                        // second field.
                        foreach (var tmt in fields.inputFieldDayOne)
                        {
                            if (tmt.text == string.Empty)
                            {
                                return;
                            }
                            print("Day one");
                            
                            // The flag turns true only after a non-empty field, so an empty array
                            // leaves it false and the step is not completed.
                            t = true;
                        }

                        if (t)
                        {
                            // The daysButtons entry is chosen by the current language, and button
                            // slots 0 to 4 line up with steps 16 to 20.
                            changeThrow.daysButtons[SettingsManager.instance.LanguageIndex].buttons[0].gameObject.SetActive(false);
                            // Completion is recorded before the bags are released, and only after
                            // every field has passed the check.
                            StepsOrderTemplate.instance.SetStepCompleted(16);
                            foreach (var t1 in bags)
                            {
                                // Clearing blockDrag lets the bag be dragged, and disabling the
                                // clamp stops its movement from being limited.
                                t1.GetComponent<DragGameObject>().blockDrag = false;
                                t1.GetComponent<ClampDragObjects>().enabled = false;
                            }

                        }
                    }
                    break;
                // Day two follows the same rule using inputFieldDayTwo and button slot 1.
                case 17:
                    bool k1 = false;
                    if (ListInstructionsManager.instance.currentIndex == 17)
                    {
                        foreach (var tmt in fields.inputFieldDayTwo)
                        {
                            if (tmt.text == string.Empty)
                            {
                                return;
                            }
                            k1 = true;
                        }

                        if (k1)
                        {
                            changeThrow.daysButtons[SettingsManager.instance.LanguageIndex].buttons[1].gameObject.SetActive(false);
                            StepsOrderTemplate.instance.SetStepCompleted(17);
                            foreach (var t1 in bags)
                            {
                                t1.GetComponent<DragGameObject>().blockDrag = false;
                                t1.GetComponent<ClampDragObjects>().enabled = false;
                            }

                        }
                    }
                    break;
                // Day three follows the same rule using inputFieldDayThree and button slot 2.
                case 18:
                    bool k = false;
                    if (ListInstructionsManager.instance.currentIndex == 18)
                    {
                        foreach (var tmt in fields.inputFieldDayThree)
                        {
                            if (tmt.text == string.Empty)
                            {
                                return;
                            }
                            k = true;
                        }

                        if (k)
                        {
                            changeThrow.daysButtons[SettingsManager.instance.LanguageIndex].buttons[2].gameObject.SetActive(false);
                            StepsOrderTemplate.instance.SetStepCompleted(18);
                            foreach (var t1 in bags)
                            {
                                t1.GetComponent<DragGameObject>().blockDrag = false;
                                t1.GetComponent<ClampDragObjects>().enabled = false;
                            }

                        }
                    }
                    break;
                // Day four follows the same rule using inputFieldDayFour and button slot 3.
                case 19:
                    bool d = false;
                    if (ListInstructionsManager.instance.currentIndex == 19)
                    {
                        foreach (var tmt in fields.inputFieldDayFour)
                        {
                            if (tmt.text == string.Empty)
                            {
                                return;
                            }
                            d = true;
                        }

                        if (d)
                        {
                            changeThrow.daysButtons[SettingsManager.instance.LanguageIndex].buttons[3].gameObject.SetActive(false);

                            StepsOrderTemplate.instance.SetStepCompleted(19);
                            foreach (var t1 in bags)
                            {
                                t1.GetComponent<DragGameObject>().blockDrag = false;
                                t1.GetComponent<ClampDragObjects>().enabled = false;
                            }

                        }
                    }
                    break;
                // Day five follows the same rule using inputFieldDayFive and button slot 4.
                case 20:
                    bool q = false;
                    if (ListInstructionsManager.instance.currentIndex == 20)
                    {
                        foreach (var tmt in fields.inputFieldDayFive)
                        {
                            if (tmt.text == string.Empty)
                            {
                                return;
                            }
                           
                            q = true;
                        }

                        if (q)
                        {
                            // Hiding this button removes day five's choice once its fields are
                            // filled.
                            changeThrow.daysButtons[SettingsManager.instance.LanguageIndex].buttons[4].gameObject.SetActive(false);
                            StepsOrderTemplate.instance.SetStepCompleted(20);
                            foreach (var t1 in bags)
                            {
                                // Every bag in the array is released, not just one tied to day
                                // five.
                                t1.GetComponent<DragGameObject>().blockDrag = false;
                                t1.GetComponent<ClampDragObjects>().enabled = false;
                            }
                        }
                    }
                    break;
            }
        }
    }
}
