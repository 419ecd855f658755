/*
 * Advances a bread experiment by one stage when either of two buttons is pressed, unless the
 * instruction list is already complete. Each accepted press gives every listed renderer the
 * texture for the current stage, disables both buttons and releases the bags from the table. After
 * three seconds, at instruction step 11, the drawer moves, the list is marked complete and the
 * bags close. After five seconds, at step 9 or 10, the tool colliders return and an alert is
 * shown.
 */
using System;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace temperature_growth_bread
{
    [Serializable]
    public class CheckTexture
    {
        public Texture2D texture2Ds;
        /// <summary>
        /// Marks this texture as applied, so it is not set a second time at the same stage.
        /// </summary>
        public bool setTexture;
    }

    [Serializable]
    public class MatieralChanges
    {
        public CheckTexture[] checkTextures;
        public MeshRenderer meshRenderer;
    }
    public class ToastChanges : MonoBehaviour
    {
        /// <summary>
        /// Each entry pairs one renderer with its textures in stage order; element `index` of
        /// `checkTextures` is applied while the counter equals that position.
        /// </summary>
        public MatieralChanges[] matieralChanges;
        public GameObject[] bags;
        public Collider[] toolsColliders;
        public Button afterDays;
        public Button afterDaysEN;
        public GameObject drawer;
        /// <summary>
        /// Stage counter shared by all entries and raised once per accepted press, so the first
        /// press uses texture 0 and the second uses texture 1.
        /// </summary>
        public int index = 0;
        void Start()
        {
            afterDays.onClick.AddListener(ChangesAfterThreeDays);
            afterDaysEN.onClick.AddListener(ChangesAfterThreeDays);
        }

        void ChangesAfterThreeDays()
        {
            if (!ListInstructionsManager.instance.Completed)
            {
                for (int i = 0; i < matieralChanges.Length; i++)
                {
                    // Entries with fewer textures than the current stage are skipped: at index 2,
                    // an entry holding two textures is left unchanged.
                    if (index < matieralChanges[i].checkTextures.Length && !matieralChanges[i].checkTextures[index].setTexture)
                    {
                        matieralChanges[i].meshRenderer.material.SetTexture("_MainTex", matieralChanges[i].checkTextures[index].texture2Ds);
                        matieralChanges[i].checkTextures[index].setTexture = true;
                    }
                }

                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }
                afterDays.interactable = false;
                afterDaysEN.interactable = false;
                ResetBagsOnTable();
                index++;
            }
        }
        public void ResetBagsOnTable()
        {
            foreach (GameObject item in bags)
            {
                item.GetComponent<BagEvent>().IsOpen = false;
                item.GetComponent<BagEvent>().OpenDoor();
                item.GetComponent<Collider>().enabled = false;
                item.GetComponent<RepostionObject>().activeRepostion = true;
                item.GetComponent<DragGameObject>().blockDrag = false;
                item.GetComponent<ObjectHight>().enabled = true;
                item.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                item.GetComponent<Transform>().parent = null;
            }
            // Both delayed calls are scheduled at once and are independent; each acts only if the
            // instruction index matches when it fires.
            Invoke("EnableColliders", 5);
            Invoke("ResetFinelStep", 3);
        }

        public void EnableColliders()
        {
            if (ListInstructionsManager.instance.currentIndex == 9 || ListInstructionsManager.instance.currentIndex == 10)
            {
                foreach (Collider item in toolsColliders)
                {
                    item.enabled = true;
                }
                MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertAddBags", false, 4, MessageSize.Samll, ExpiremntType.Instruction);
            }
        }

        void ResetFinelStep()
        {
            if (ListInstructionsManager.instance.currentIndex == 11)
            {
                // The near-zero move time sends the drawer to point 1 almost at once.
                drawer.GetComponent<MoveToPoint>().movmentElements[1].timeMove = 0.01f;
                drawer.GetComponent<MoveToPoint>().MoveTo(1);
                ListInstructionsManager.instance.SetComplete();
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
                foreach (GameObject item in bags)
                {
                    item.GetComponent<BagEvent>().CloseDoor();
                }
            }
        }
    }
}
