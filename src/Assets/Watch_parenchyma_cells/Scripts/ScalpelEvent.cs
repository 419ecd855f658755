/*
 * Cuts the pear when the scalpel touches the dish named pearDish. On that trigger the dish
 * collider is disabled so the cut happens once, the scalpel is locked, and the mix animation
 * plays. Its callback, EndCut, unlocks the scalpel, hides the whole pear, shows each cut piece and
 * completes step 3.
 */
using UnityEngine;
using Template;
using DG.Tweening;

namespace Watch_parenchyma_cells
{
    public class ScalpelEvent : MonoBehaviour
    {
        public GameObject[] pearCut;
        public GameObject pear;

        private DragGameObject dragGame;
        private RepostionObject repostion;
        private RotateWhenDrag rotateWhenDrag;
        private SpatulaMixAnmation spatulaMix;
        private ObjectHight objectHight;
        public string pearDish = "PetriDish";
        void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
            objectHight = GetComponent<ObjectHight>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == pearDish)
            {
                InteractionTools.instance.ActiveAll();
                // Disabling the dish collider stops it from triggering the cut again.
                other.GetComponent<Collider>().enabled = false;
                // objectHight is switched off here and is not switched back on in EndCut.
                objectHight.enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                // EndCut is the animation's completion callback, so the scalpel stays locked until
                // the animation finishes.
                spatulaMix.PlayMixAnimation(EndCut);
            }
        }

        private void EndCut()
        {

            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhenDrag.enabled = true;

            // The whole pear is hidden before the pieces in pearCut are shown; an empty pearCut
            // leaves nothing visible in its place.
            pear.SetActive(false);
            foreach (var cut in pearCut)
            {
                cut.SetActive(true);
            }
            // Step 3 is fixed in code, not taken from a field.
            StepsOrderTemplate.instance.SetStepCompleted(3);

            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }

        }
    }
}
