/*
 * Cuts the pear when this tool enters a trigger named by pearDish, and keeps the tool locked while
 * the mix animation plays. The animation's callback, EndCut, restores the tool, replaces the pear
 * with the pearCut pieces and completes step 3.
 */
using Template;
using UnityEngine;

namespace Watch_sclerenchyma_cells
{
    public class ScalpelEvent : MonoBehaviour
    {
        public string pearDish = "PetriDish";
        public GameObject[] pearCut;
        public GameObject pear;

        DragGameObject dragGame;
        RepostionObject repostion;
        RotateWhenDrag rotateWhenDrag;
        SpatulaMixAnmation spatulaMix;
        ObjectHight objectHight;

        void Start()
        {
            dragGame = GetComponent<DragGameObject>() as DragGameObject;
            repostion = GetComponent<RepostionObject>() as RepostionObject;
            rotateWhenDrag = GetComponent<RotateWhenDrag>() as RotateWhenDrag;
            spatulaMix = GetComponent<SpatulaMixAnmation>() as SpatulaMixAnmation;
            objectHight = GetComponent<ObjectHight>() as ObjectHight;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Only the name is checked, with no instruction index. Disabling the dish's collider
            // keeps it from starting the cut again.
            if (other.gameObject.name == pearDish)
            {
                /// Use Objects
                InteractionTools.instance.ActiveAll();

                other.GetComponent<Collider>().enabled = false;
                objectHight.enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                // The tool stays blocked until EndCut runs as the animation's completion callback.
                spatulaMix.PlayMixAnimation(EndCut);
            }
        }

        void EndCut()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhenDrag.enabled = true;
            pear.SetActive(false);
            foreach(GameObject obj in pearCut){
                obj.SetActive(true);
            }
            StepsOrderTemplate.instance.SetStepCompleted(3);
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
        }
    }
}
