/*
 * Cuts the onion when this tool touches the object named onionDish. It locks the tool and plays
 * spatulaMix[0]. When that finishes, EndCut swaps the whole onion for the cut one and sets
 * onionPart.IsCut. That flag allows the later OnionPart step.
 */
using Template;
using UnityEngine;
namespace living_organisms_composed
{
    public class SaclpelEvent : MonoBehaviour
    {

        public string onionDish = "OnionDish";
        public GameObject onion, onionCut;
        public OnionPart onionPart;
        DragGameObject dragGame;
        RepostionObject repostion;
        RotateWhenDrag rotateWhenDrag;
        public SpatulaMixAnmation[] spatulaMix;
        int index;
        void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }


        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == onionDish)
            {
                InteractionTools.instance.ActiveAll();
                other.GetComponent<Collider>().enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                // Turning off the dish's collider keeps a second contact from restarting the cut
                // while the animation plays.
                spatulaMix[0].PlayMixAnimation(EndCut);


            }
        }

        /// <summary>
        /// Sets IsCut, which OnionPart checks before its scraping step. It does not complete a step
        /// itself; it only moves the tools back.
        /// </summary>
        void EndCut()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhenDrag.enabled = true;
            onionCut.SetActive(true);
            onion.SetActive(false);
            onionPart.IsCut = true;
            Destroy(spatulaMix[0]);
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }

        }



    }
}
