/*
 * Opens a holder around a beaker when an object named like beaker enters its trigger. On mouse-up
 * it releases the beaker, unless the main beaker's second fix entry is fixed. Pickup opens the
 * animator, raises the holder's minimum height to 0.84 and starts the follow target. Release
 * closes the animator, turns the main beaker's repositioning back on and stops the follow.
 */
using Follow;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace OxidationReductionReaction_DORDEREN_17
{
    public class CupHolderAnimation : MonoBehaviour
    {
        [SerializeField] private Animator animator;
        [SerializeField] private GameObject beaker;
        [SerializeField] private GameObject mainBeaker;
        public FollowTarget target;
        public UnityEvent onEndDrag;
        bool haveBeaker;
       


        void Start()
        {
            // Overwrites the serialized animator with the one on this object.
            animator = GetComponent<Animator>(); 
        }


        void OnTriggerEnter(Collider other)
        {
            // Matches by name only; haveBeaker blocks a second pickup until release.
            if (other.name == beaker.name && !haveBeaker)
            {
                // The shared interaction tools are optional and are skipped when absent.
                if (InteractionTools.instance)
                {
                    InteractionTools.instance.ActiveAll();
                }
               
                animator.SetBool("isOpen", true);
                GetComponent<ObjectHight>().yHightMin = 0.84f;
                target.isPlay = true;
                
                haveBeaker = true;
            }
        }

        /// <summary>
        /// Closes the animator without clearing haveBeaker or stopping the follow.
        /// </summary>
        public void CloseScissor()
        {
            animator.SetBool("isOpen", false);
        }

        private void OnMouseUp()
        {
            // fixObjectData must have an entry at index 1; while that entry is fixed, the beaker
            // stays held.
            if (!mainBeaker.GetComponent<FixObjectV1>().fixObjectData[1].isFixed && haveBeaker)
            {
                if (InteractionTools.instance)
                {
                    InteractionTools.instance.ActiveAll();
                }
               
                haveBeaker = false;
                mainBeaker.GetComponent<RepostionObject>().activeRepostion = true;
                animator.SetBool("isOpen", false);
                target.Stop();
            }
            
        }
        
    }
}
