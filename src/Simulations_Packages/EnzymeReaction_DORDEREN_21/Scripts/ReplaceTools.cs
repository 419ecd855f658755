/*
 * Puts the potato and liver tubes back into a draggable, unfixed state with repositioning on and
 * colliders off. Each reset also lowers every beaker's fill by 57. Other scripts reach it through
 * the static instance, which is set in Start.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace EnzymeReaction_DORDEREN_21
{
    public class ReplaceTools : MonoBehaviour
    {
        public static ReplaceTools instance;
        public GameObject[] pipesPotato;
        public GameObject[] pipesLiver;
        public FillingSolotion[] beakers;
        /// <summary>
        /// Set in Start, not Awake, so callers must not use instance before this object's Start has
        /// run.
        /// </summary>
        private void Start()
        {
            instance = this;
        }
        public void ResetPotatoPipes()
        {
            foreach (GameObject item in pipesPotato)
            {
                item.GetComponent<DragGameObject>().blockDrag = false;
                item.GetComponent<RepostionObject>().enabled = true;
                item.GetComponent<FixObject>().isFixed = false;
                // With colliders off, the tubes raise no trigger or click contacts until something
                // turns them on again.
                item.GetComponent<Collider>().enabled = false;
            }
            // Runs once per reset method, so calling both resets lowers each beaker twice, by 57
            // each time.
            foreach (FillingSolotion beaker in beakers)
            {
                beaker.Decrease(57);
            }

        }

        public void ResetLiverPipes()
        {
            foreach (GameObject item in pipesLiver)
            {
                item.GetComponent<DragGameObject>().blockDrag = false;
                item.GetComponent<RepostionObject>().enabled = true;
                item.GetComponent<FixObject>().isFixed = false;
                item.GetComponent<Collider>().enabled = false;
            }
            foreach (FillingSolotion beaker in beakers)
            {
                beaker.Decrease(57);
            }
        }
    }
}
