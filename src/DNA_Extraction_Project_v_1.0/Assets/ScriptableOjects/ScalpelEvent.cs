/*
 * Lets the dragged scalpel cut the tool named otherToolName twice, one mix animation per cut.
 * OnTriggerEnter locks dragging, repositioning, rotation and height, then plays the animation for
 * the current index. MoveObjectPath's end event calls EndMix, which unlocks them, advances index
 * and brings the collider back after half a second until two cuts are done.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace Genetic_material_extraction
{
    public class ScalpelEvent : MonoBehaviour
    {
        public string otherToolName;
        private MoveObjectPath objectPath;
        private DragGameObject dragGame;
        private RepostionObject repostion;
        private RotateWhenDrag rotateWhen;
        private ObjectHight objectHight;
        /// <summary>
        /// Counts finished cuts and selects the animation: 0 for the first, 1 for the second; at 2
        /// the collider stays off.
        /// </summary>
        private int index;
        private void Start()
        {
            objectPath = GetComponent<MoveObjectPath>();
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            objectHight = GetComponent<ObjectHight>();
            objectPath.end.AddListener(EndMix);
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == otherToolName)
            {
                InteractionTools.instance.ActiveAll();
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhen.enabled = false;
                objectHight.enabled = false;
                objectPath.PlayMixAnimation(index);
                // The collider is off while the animation plays, so the same overlap cannot start
                // a second cut.
                GetComponent<Collider>().enabled = false;
                // On the second cut the other tool's collider is also disabled, as no further cut
                // follows.
                if (index == 1)
                {
                    other.GetComponent<Collider>().enabled = false;
                }
            }
        }
        private void EndMix()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhen.enabled = true;
            objectHight.enabled = true;
            StartCoroutine(WaitToEnable());
            // Only the first cut is followed by the prompt to cut more.
            if (index == 0)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertCurStrawberryMore", false, 4f, MessageSize.Samll, ExpiremntType.Instruction);
            }
            index++;
            if (index >= 2)
            {
                GetComponent<Collider>().enabled = false;
            }
        }
        /// <summary>
        /// Turns the scalpel's collider back on after 0.5 s unless index has reached 2. After the
        /// first cut index is 1, so the collider returns; after the second it is 2 and stays off.
        /// </summary>
        IEnumerator WaitToEnable()
        {
            yield return new WaitForSeconds(0.5f);
            if (index < 2)
            {
                gameObject.GetComponent<Collider>().enabled = true;
            }
        }
    }
}
