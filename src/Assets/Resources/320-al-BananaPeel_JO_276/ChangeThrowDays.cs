/*
 * Wires one set of five day buttons per language. Pressing any of them first runs ResetTools,
 * which opens the door, returns the bags, clears ExperimentManager.cheker, disables every day
 * button and increments index. The press then unlocks that day's input fields and, for days two to
 * five, swaps every listed renderer to that day's texture. ExperimentManager.Buttons later
 * re-enables only the button at index for the current language, so the buttons unlock one after
 * another.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BananaPeel_JO_276
{
    [System.Serializable]

    public class Buttons
    {
        public Button[] buttons;


    }
    [System.Serializable]

    public class TableFields
    {
        public TMP_InputField[] inputFieldDayOne;
        public TMP_InputField[] inputFieldDayTwo;
        public TMP_InputField[] inputFieldDayThree;
        public TMP_InputField[] inputFieldDayFour;
        public TMP_InputField[] inputFieldDayFive;
    }
    [System.Serializable]

    public class MatieralChanges
    {
        public Texture2D[] texture2Ds;
        public MeshRenderer meshRenderer;
    }

    public class ChangeThrowDays : MonoBehaviour
    {
        public GameObject door;
        public Button zoomIn;
        /// <summary>
        /// One entry per language. ExperimentManager.Buttons indexes it with
        /// SettingsManager.instance.LanguageIndex.
        /// </summary>
        public Buttons[] daysButtons;
        public GameObject[] bags;



        public MatieralChanges[] matieralChanges;
        public TableFields fields;
        /// <summary>
        /// Counts day-button presses and selects which button ExperimentManager.Buttons enables
        /// next. For example, pressing day one moves it from 0 to 1, so the day-two button is
        /// unlocked next.
        /// </summary>
        public int index = 0;

        // Start is called before the first frame update
        void Start()
        {
            EnabledButtons();
        }

        void EnabledButtons()
        {
            foreach (var item in daysButtons)
            {
                // Listeners are attached to the buttons of every language. The language only
                // matters when ExperimentManager picks which button to enable.
                item.buttons[0].onClick.AddListener(() =>
                {
                    ResetTools();
                    ChangeOneDay();
                });

                item.buttons[1].onClick.AddListener(() =>
                {
                    ResetTools();
                    ChangeTwoDay();
                });

                item.buttons[2].onClick.AddListener(() =>
                {
                    ResetTools();
                    ChangeThreeDays();
                });

                item.buttons[3].onClick.AddListener(() =>
                {
                    ResetTools();
                    ChangeFourDays();
                });

                item.buttons[4].onClick.AddListener(() =>
                {
                    ResetTools();
                    ChangeFiveDays();
                });



            }

        }


        /// <summary>
        /// Runs before every day change. It turns the door with Rotate, resets each bag's collider,
        /// reposition flag, added flag, rotation and first fix slot, and then disables the day
        /// buttons.
        /// </summary>
        void ResetTools()
        {
            door.GetComponent<RotateObject>().Rotate();

            foreach (var item in bags)
            {
                item.GetComponent<Collider>().enabled = false;
                item.GetComponent<RepostionObject>().activeRepostion = true;
                item.GetComponent<BagIndex>().isAdded = false;

                item.GetComponent<RotateObject>().ResetRotate();
                item.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;


            }

            // Clearing cheker lets AllInCloset complete again once every bag has been added back.
            ExperimentManager.instance.cheker = false;
            zoomIn.interactable = true;

            // Turns off every day button in every language, so the next one only becomes pressable
            // when ExperimentManager.Buttons enables it.
            foreach (var item in daysButtons)
            {
                item.buttons[0].interactable = false;
                item.buttons[1].interactable = false;
                item.buttons[2].interactable = false;
                item.buttons[3].interactable = false;
                item.buttons[4].interactable = false;
            }

            // Incremented here so that the next AllInCloset unlocks the following day's button.
            index++;

        }


        /// <summary>
        /// Day one only unlocks its fields and leaves the textures as they are.
        /// </summary>
        void ChangeOneDay()
        {
            foreach (var item in fields.inputFieldDayOne)
            {
                item.interactable = true;
            }

        }
        /// <summary>
        /// Day two applies texture 0, and days three to five apply textures 1 to 3. In other words,
        /// the texture index is the day number minus two.
        /// </summary>
        void ChangeTwoDay()
        {
            foreach (var item in fields.inputFieldDayTwo)
            {
                item.interactable = true;
            }
            foreach (var item in matieralChanges)
            {
                item.meshRenderer.material.SetTexture("_MainTex", item.texture2Ds[0]);

            }

        }
        void ChangeThreeDays()
        {
            foreach (var item in fields.inputFieldDayThree)
            {
                item.interactable = true;
            }

            foreach (var item in matieralChanges)
            {
                item.meshRenderer.material.SetTexture("_MainTex", item.texture2Ds[1]);

            }

        }
        void ChangeFourDays()
        {
            foreach (var item in fields.inputFieldDayFour)
            {
                item.interactable = true;
            }

            foreach (var item in matieralChanges)
            {
                item.meshRenderer.material.SetTexture("_MainTex", item.texture2Ds[2]);

            }


        }
        void ChangeFiveDays()
        {
            foreach (var item in fields.inputFieldDayFive)
            {
                item.interactable = true;
            }

            foreach (var item in matieralChanges)
            {
                item.meshRenderer.material.SetTexture("_MainTex", item.texture2Ds[3]);

            }


        }

    }
}
