/*
 * Cuts the onion once. When the scalpel touches the object named by onionDish and that dish's
 * first fix slot is fixed, the scalpel locks and plays its cutting animation. The EndCut callback
 * unlocks dragging, repositioning and rotation, shows the cut pieces and marks step 4 complete.
 */
using EvvitiaTemplate;
using Template;
using UnityEngine;

namespace investigating_the_chromosomes
{
    public class ScalpelEvent : MonoBehaviour
    {
        public string onionDish = "PetriDish";
        public GameObject[] onionCut;
        private DragGameObject dragGame;
        private RepostionObject repostion;
        private RotateWhenDrag rotateWhenDrag;
        private SpatulaMixAnmation spatulaMix;
        private ObjectHight objectHight;
        private void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
            objectHight = GetComponent<ObjectHight>();
        }
        private void OnTriggerEnter(Collider other)
        {
            // The dish must carry a FixObjectV1 with at least one fixObjectData entry; the name is
            // checked first, so other objects are never queried.
            if (other.gameObject.name == onionDish && other.GetComponent<FixObjectV1>().fixObjectData[0].isFixed)
            {
                InteractionTools.instance.ActiveAll();
                // Turning the dish's collider off prevents a second cut.
                other.GetComponent<Collider>().enabled = false;
                objectHight.enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                spatulaMix.PlayMixAnimation(EndCut);
               
            }
        }
        private void EndCut()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhenDrag.enabled = true;
            foreach (var item in onionCut)
            {
                item.SetActive(true);
            }
            StepsOrderTemplate.instance.SetStepCompleted(4);
            // EventsManager may be absent from the scene, so the tool reset is skipped when
            // instance is null.
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
        }
    }
}
