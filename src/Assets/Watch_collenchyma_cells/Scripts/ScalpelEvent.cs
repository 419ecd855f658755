/*
 * Cuts the celery when the scalpel touches the dish. The collider named celeryDish triggers it
 * once: that collider is disabled, the scalpel is locked, and the mix animation plays. Its
 * callback, EndCut, unlocks the scalpel, shows the cut celery and completes step 3.
 */
using UnityEngine;
using Template;
using DG.Tweening;

namespace Watch_collenchyma_cells
{
    public class ScalpelEvent : MonoBehaviour
    {
        public string celeryDish = "PetriDish";
        public GameObject celeryCut;

        private DragGameObject dragGame;
        private RepostionObject repostion;
        private RotateWhenDrag rotateWhenDrag;
        private SpatulaMixAnmation spatulaMix;
        private ObjectHight objectHight;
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
            if (other.gameObject.name == celeryDish)
            {
                InteractionTools.instance.ActiveAll();
                // Disabling the dish collider stops it from triggering the cut again.
                other.GetComponent<Collider>().enabled = false;
                // objectHight is switched off here and is not switched back on in EndCut.
                objectHight.enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                // EndCut runs as the animation's completion callback, so the scalpel stays locked
                // until the animation finishes.
                spatulaMix.PlayMixAnimation(EndCut);
            }
        }

        private void EndCut()
        {

            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhenDrag.enabled = true;

            celeryCut.SetActive(true);
            // Step 3 is fixed in code, not taken from a field.
            StepsOrderTemplate.instance.SetStepCompleted(3);
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
        }
    }
}
