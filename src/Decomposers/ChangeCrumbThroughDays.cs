/*
 * Runs a five-day sequence for the crumb display. A click on a day's button, in either language
 * set, reopens the door, frees the bag for dragging and locks the day buttons. It then shows that
 * day's texture on every crumb and enables that day's input fields. ExperimentManager.AllInCloset
 * re-enables the buttons at index once the bag is back, and each click advances index, so the days
 * open one after another.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Template;
namespace Decomposers
{
    /// <summary>
    /// One entry per day: a button and an input field for each of the two language sets, plus the
    /// texture shown on the crumbs that day.
    /// </summary>
    [System.Serializable]
    public class Rules
    {
        public Button dayButton;
        public Button dayButtonEN;
        public Texture2D texture2Ds;
        public TMP_InputField inputField;
        public TMP_InputField inputFieldEN;


    }

    public class ChangeCrumbThroughDays : MonoBehaviour
    {
        public Button zoomIn;
        public Rules[] crumbRules;
        public MeshRenderer[] crumb;


        /// <summary>
        /// The day whose buttons ExperimentManager enables next; it rises by one with each day
        /// click.
        /// </summary>
        public int index;

        public GameObject bag;
        public GameObject door;

        void Start()
        {
            EnabledButtons();
        }
        void EnabledButtons()
        {
            // Wiring is by fixed position, so crumbRules needs at least five entries, and both
            // language buttons of a day run the same pair of calls.
            crumbRules[0].dayButton.onClick.AddListener(() =>
                {
                    ResetTools();
                    ChangeOneDay(0);

                });
            crumbRules[1].dayButton.onClick.AddListener(() =>
                {
                    ResetTools();
                    ChangeTwoDay(1);
                });
            crumbRules[2].dayButton.onClick.AddListener(() =>
            {
                ResetTools();
                ChangeThreeDays(2);
            });
            crumbRules[3].dayButton.onClick.AddListener(() =>
                {
                    ResetTools();
                    ChangeFourDays(3);
                });
            crumbRules[4].dayButton.onClick.AddListener(() =>
                {
                    ResetTools();
                    ChangeFiveDays(4);
                });

            crumbRules[0].dayButtonEN.onClick.AddListener(() =>
            {
                ResetTools();
                ChangeOneDay(0);

            });
            crumbRules[1].dayButtonEN.onClick.AddListener(() =>
            {
                ResetTools();
                ChangeTwoDay(1);
            });
            crumbRules[2].dayButtonEN.onClick.AddListener(() =>
            {
                ResetTools();
                ChangeThreeDays(2);
            });
            crumbRules[3].dayButtonEN.onClick.AddListener(() =>
            {
                ResetTools();
                ChangeFourDays(3);
            });
            crumbRules[4].dayButtonEN.onClick.AddListener(() =>
            {
                ResetTools();
                ChangeFiveDays(4);
            });
        }
        void ResetTools()
        {
            // Opening the door, allowing repositioning and drag, and clearing the bag's fixed
            // state let the bag be taken out again, while its collider is turned off.
            door.GetComponent<RotateDoor>().Rotate();
            bag.GetComponent<Collider>().enabled = false;
            bag.GetComponent<RepostionObject>().activeRepostion = true;
            bag.GetComponent<DragGameObject>().blockDrag = false;
            bag.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;



            // Only dayButton is made non-interactable here; the clicked day's dayButtonEN is
            // switched off in the day method.
            foreach (var item in crumbRules)
            {
                item.dayButton.interactable = false;
                item.dayButton.interactable = false;
                item.dayButton.interactable = false;
                item.dayButton.interactable = false;
                item.dayButton.interactable = false;
            }

            // Clearing cheker lets the next AllInCloset call run, and the increment makes it open
            // the following day. Example: with index 0, AllInCloset enables day 0's buttons; a
            // click raises index to 1, so the next AllInCloset enables day 1.
            zoomIn.interactable = true;
            ExperimentManager.instance.cheker = false;
            index++;
        }

        /// <summary>
        /// The parameter index shadows the field, so this reads the day passed in; callers pass the
        /// same value as the literal used for the buttons below.
        /// </summary>
        void ChangeOneDay(int index)
        {


            crumbRules[index].inputField.interactable = true;
            crumbRules[index].inputFieldEN.interactable = true;
            foreach (var item in crumb)
            {
                // Renderer.material returns a material instance for each renderer, so the texture
                // change stays on these crumbs and does not reach a shared material.
                item.material.SetTexture("_MainTex", crumbRules[index].texture2Ds);
            }
            crumbRules[0].dayButton.interactable = false;
            crumbRules[0].dayButtonEN.interactable = false;
        }

        /// <summary>
        /// These steps match ChangeOneDay for the second entry, and the next three methods repeat
        /// them for entries three to five.
        /// </summary>
        void ChangeTwoDay(int index)
        {
            crumbRules[index].inputField.interactable = true;
            crumbRules[index].inputFieldEN.interactable = true;
            foreach (var item in crumb)
            {
                item.material.SetTexture("_MainTex", crumbRules[index].texture2Ds);
            }
            crumbRules[1].dayButton.interactable = false;
            crumbRules[1].dayButtonEN.interactable = false;
        }

        void ChangeThreeDays(int index)
        {
            crumbRules[index].inputField.interactable = true;
            crumbRules[index].inputFieldEN.interactable = true;
            foreach (var item in crumb)
            {
                item.material.SetTexture("_MainTex", crumbRules[index].texture2Ds);
            }
            crumbRules[2].dayButton.interactable = false;
            crumbRules[2].dayButtonEN.interactable = false;
        }

        void ChangeFourDays(int index)
        {
            crumbRules[index].inputField.interactable = true;
            crumbRules[index].inputFieldEN.interactable = true;
            foreach (var item in crumb)
            {
                item.material.SetTexture("_MainTex", crumbRules[index].texture2Ds);
            }
            crumbRules[3].dayButton.interactable = false;
            crumbRules[3].dayButtonEN.interactable = false;
        }

        void ChangeFiveDays(int index)
        {
            crumbRules[index].inputField.interactable = true;
            crumbRules[index].inputFieldEN.interactable = true;
            foreach (var item in crumb)
            {
                item.material.SetTexture("_MainTex", crumbRules[index].texture2Ds);
            }
            crumbRules[4].dayButton.interactable = false;
            crumbRules[4].dayButtonEN.interactable = false;
        }
    }
}
