/*
 * Grades a column-sorting card exercise on each button press and reveals the answer after maxTrys
 * wrong attempts. Once ColumnCardsManager reports every card dragged, ButtonClick counts the drop
 * zones whose card matches that zone's column. It then either finishes the question through
 * EndQuestion or spends an attempt in CheckTrys. The done and end flags route later presses toward
 * StepsOrderTemplate step completion and the switcher swap.
 */
using UnityEngine;
using UnityEngine.UI;
using Quiz;
using Template;
using TMPro;
using UnityEngine.Events;

namespace AcidicSubstances
{
    public class CheckIfDone : MonoBehaviour
    {
        [SerializeField]
        private ColumnCardsManager columnCards;
        [SerializeField]
        private GameObject panel;

        [SerializeField]
        int maxTrys = 2;

        [SerializeField]
        int trys;

        [SerializeField]
        private DropColoumnZone[] dropZones;
        [SerializeField]
        private GameObject correctAnswerText;
        [SerializeField]
        private GameObject theCorrectAnswerText;
        [SerializeField]
        private TextMeshProUGUI leftTrysText;
        [SerializeField]
        private GameObject[] active;
        [SerializeField]
        private GameObject[] inactive;

        public Button button;

        public GameObject switchersOld;
        public GameObject switchers;

        /// <summary>
        /// done means the answer has already been revealed; end means the next press only completes
        /// the step and swaps the switchers.
        /// </summary>
        bool done = false;
        bool end = false;

        void Awake()
        {
            button = GetComponent<Button>();
        }

        void Start()
        {
            button.onClick.AddListener(() => ButtonClick());
            leftTrysText.text = maxTrys.ToString();
            foreach (var item in dropZones)
            {
                item.OnPointerUpEvent.AddListener(() => CheckAllZone());
            }
        }

        void ButtonClick()
        {
            // Once the question is finished, each further press calls SetStepCompleted again and
            // shows the new switcher group.
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                switchersOld.SetActive(false);
                switchers.SetActive(true);
                return;
            }

            int right = 0;
            if (done)
            {
                CheckTrys();
                return;
            }

            if (columnCards.Alldragged())
            {
                foreach (DropColoumnZone drop in dropZones)
                {
                    if (CheckCorrectItem(drop))
                    {
                        right++;
                    }
                }

                // Success needs every zone to pass CheckCorrectItem; for example, 4 zones with 3
                // right cards falls through to the wrong-order branch.
                if (right == dropZones.Length)
                {
                    end = true;
                    StepsOrderTemplate.instance.SetStepCompleted();
                    MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3f);
                    EndQuestion(true);
                    return;
                }

                MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                CheckTrys();
                return;
            }

            // A press with only some cards placed still costs an attempt, while a press with no
            // cards placed does nothing.
            if (CheckIfDragAtLeastOne())
            {
                MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                CheckTrys();
            }
        }


        public bool CheckIfDragAtLeastOne()
        {
            foreach (DropColoumnZone item in dropZones)
            {
                if (item.transform.childCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            DraggedCardData[] draggabelItemData = dropZones.GetComponentsInChildren<DraggedCardData>();

            // Both branches return on the first iteration, so only the first DraggedCardData under
            // the zone decides the result; an empty zone returns false.
            for (int i = 0; i < draggabelItemData.Length; i++)
            {
                if (draggabelItemData[i].correctColName == dropZones.colName)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        private void CheckTrys()
        {
            // With maxTrys 2, the first miss moves trys from 0 to 1 and shows 1. The second miss
            // meets 2-1-1 = 0, reveals the answer, resets trys to 1 and then bumps it to 2. The
            // next press finds trys not below maxTrys and sets end.
            if (maxTrys - trys - 1 == 0)
            {
                EndQuestion(false);
            }


            if (trys < maxTrys)
            {
                trys++;
                leftTrysText.text = (maxTrys - trys).ToString();
                return;
            }
            end = true;
            StepsOrderTemplate.instance.SetStepCompleted();
        }

        private void EndQuestion(bool endByUser)
        {
            done = true;
            trys = maxTrys - 1;

            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                switchersOld.SetActive(false);
                switchers.SetActive(true);
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                theCorrectAnswerText.SetActive(true);
                switchersOld.SetActive(false);
                switchers.SetActive(true);
                foreach (var item in active)
                {
                    item.SetActive(true);
                }
                foreach (var item in inactive)
                {
                    item.SetActive(false);
                }
                ListInstructionsManager.instance.SetComplete();
            }

            leftTrysText.gameObject.SetActive(false);
        }

        private void CheckAllZone()
        {
            print("fffffffffff");
            foreach (DropColoumnZone item in dropZones)
            {
                // Keeps currentGameobject in step with the zone's first child, or null when the
                // zone is empty.
                if (item.transform.childCount == 0)
                    item.currentGameobject = null;

                else item.currentGameobject = item.transform.GetChild(0).gameObject;
            }
        }

    }

}
