/*
 * Handles a cut onion being scraped onto the half-onion target. Once SaclpelEvent has set IsCut,
 * touching HalfOnion locks this tool and plays spatulaMix[1]. EndCut then shows the onion paper,
 * frees the tool and completes step 4.
 */
using UnityEngine;
using Template;
namespace living_organisms_composed
{
    public class OnionPart : MonoBehaviour
    {
        public GameObject onionHalf, onionPaper;
        bool isCut;
        DragGameObject dragGame;
        RepostionObject repostion;
        RotateWhenDrag rotateWhenDrag;
        public SpatulaMixAnmation[] spatulaMix;
        void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }



        public bool IsCut
        {
            get { return isCut; }
            set { isCut = value; }
        }

        /// <summary>
        /// Contact with HalfOnion is ignored until IsCut is true. The target's collider is turned
        /// off so the animation starts only once.
        /// </summary>
        public void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "HalfOnion" && isCut)
            {
                InteractionTools.instance.ActiveAll();
                other.GetComponent<Collider>().enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                spatulaMix[1].PlayMixAnimation(EndCut);


            }
        }


        /// <summary>
        /// Destroying spatulaMix[1] leaves that slot pointing at a destroyed object, so this
        /// animation cannot be played again.
        /// </summary>
        private void EndCut()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhenDrag.enabled = true;
            onionPaper.SetActive(true);
            onionHalf.SetActive(false);
            Destroy(spatulaMix[1]);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            StepsOrderTemplate.instance.SetStepCompleted(4);
        }
    }
}
