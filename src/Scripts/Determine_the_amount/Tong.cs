/*
 * Handles a draggable tong in two trigger steps. Touching the object named objectName picks up the
 * steel wool. Touching objectName1 during instruction 7 locks the tong and plays a mix animation
 * that places one steel wire per pass, three at most. EndMove is the animation's callback. It
 * restores dragging and reveals the next wire, and after the third wire it blocks the tong and
 * enables all wire colliders. Releasing the mouse drops the steel wool unless its second fix slot
 * holds it, and always hides the water particles.
 */
using Follow;
using Template;
using UnityEngine;

namespace Determine_the_amount
{
    public class Tong : MonoBehaviour
    {
        public string objectName;
        public string objectName1;
        public GameObject steelWool;
        public GameObject[] steelWire;
        public GameObject steelWireInTong;
        public ParticleSystem water;

        /// <summary>
        /// tong and tongFill both read the same FillingSolotion on this object.
        /// </summary>
        private FillingSolotion tong;
        public bool isFill;
        public bool isFillWire;
        private SpatulaMixAnmation spatulaMix;
        private DragGameObject dragGame;
        private RotateWhenDrag rotateWhen;
        private RepostionObject repostionObject;
        private ObjectHight objectHight;
        private FillingSolotion tongFill;
        /// <summary>
        /// Counts placed wires for this tong. It is separate from ListInstructionsManager's
        /// currentIndex.
        /// </summary>
        private int currentIndex;

        void Start()
        {
            tong = GetComponent<FillingSolotion>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
            dragGame = GetComponent<DragGameObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            repostionObject = GetComponent<RepostionObject>();
            objectHight = GetComponent<ObjectHight>();
            tongFill = GetComponent<FillingSolotion>();
        }

        private void OnTriggerEnter(Collider other)
        {
            // isFill stops a second pickup while steel wool is already held.
            if (other.gameObject.name == objectName && !isFill)
            {
                if (InteractionTools.instance)
                    InteractionTools.instance.ActiveAll();
                // Raises the minimum drag height from 0.82 while the steel wool is carried, and
                // OnMouseUp restores it.
                GetComponent<ObjectHight>().yHightMin = 0.84f;
                steelWool.GetComponent<FollowTarget>().isPlay = true;
                steelWool.GetComponent<Collider>().isTrigger = true;
                water.gameObject.SetActive(true);
                tong.Increase(44);
                isFill = true;
            }

            if (other.gameObject.name == objectName1 && ListInstructionsManager.instance.currentIndex == 7 && currentIndex < 3)
            {
                // Dragging, repositioning, rotation and height control are turned off so the tong
                // stays still during the mix animation. EndMove turns them back on.
                GetComponent<Collider>().isTrigger = false;
                dragGame.blockDrag = true;
                repostionObject.activeRepostion = false;
                rotateWhen.enabled = false;
                objectHight.enabled = false;
                // EndMove runs when the animation finishes.
                spatulaMix.PlayMixAnimation(EndMove);
                tongFill.Decrease(1f);
                steelWireInTong.SetActive(true);
            }
        }

        private void OnMouseUp()
        {
            // The steel wool is released only if it has not been fixed in its second slot.
            // Otherwise it stays attached to its fixed place.
            if (!steelWool.GetComponent<FixObjectV1>().fixObjectData[1].isFixed)
            {
                steelWool.GetComponent<Collider>().isTrigger = false;
                steelWool.GetComponent<FollowTarget>().isPlay = false;
                steelWool.GetComponent<RepostionObject>().activeRepostion = true;
                isFill = false;
                tong.Decrease(20f);
                GetComponent<ObjectHight>().yHightMin = 0.82f;
            }
            water.gameObject.SetActive(false);
        }
        void EndMove()
        {
            dragGame.blockDrag = false;
            repostionObject.activeRepostion = true;
            rotateWhen.enabled = true;
            objectHight.enabled = true;
            steelWireInTong.SetActive(false);
            // Shows the wire for this pass: index 0, then 1, then 2.
            steelWire[currentIndex].SetActive(true);
            tongFill.Increase(20);
            GetComponent<Collider>().enabled = true;
            EventsManager.instance.RepostionTools();
            // On the third pass the index stays at 2 and the tong's drag is blocked instead, and
            // every wire's collider is enabled.
            if (currentIndex >= 2)
            {
                dragGame.blockDrag = true;
                foreach (var item in steelWire)
                {
                    item.GetComponent<Collider>().enabled = true;
                }
            }
            else
            {
                currentIndex++;
            }
        }
    }
}
