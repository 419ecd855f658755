/*
 * When the scalpel enters the object named MashroomDish, it locks dragging, repositioning and
 * rotation and plays the mix animation. EndCut, its completion callback, unlocks those, swaps the
 * whole mushroom for the cut one and completes step 3.
 */
using Template;
using UnityEngine;

namespace Bread_and_mushroom
{
    public class SaclpelEvent : MonoBehaviour
    {
        public GameObject mashroom;
        public GameObject mashroomCut;
        DragGameObject dragGame;
        RepostionObject repostion;
        RotateWhenDrag rotateWhenDrag;
        SpatulaMixAnmation spatulaMix;

        // Start is called before the first frame update
        void Start()
        {
            // All four components come from this GameObject, so it must carry each one; a trigger
            // before Start would find them null.
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
        }

        private void OnTriggerEnter(Collider other)
        {
            // There is no one-shot guard: each new entry into the dish's trigger starts the
            // animation again.
            if (other.gameObject.name == "MashroomDish")
            {
                InteractionTools.instance.ActiveAll();
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                spatulaMix.PlayMixAnimation(EndCut);
            }
        }

        void EndCut()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhenDrag.enabled = true;
            mashroomCut.SetActive(true);
            mashroom.SetActive(false);
            StepsOrderTemplate.instance.SetStepCompleted(3);

        }
    }
}
