/*
 * Reacts to the tongs touching the silver object. Entering its trigger raises the minimum height,
 * starts the follow target and fires startEvent, and releasing the mouse fires endEvent unless the
 * silver is fixed.
 */
using UnityEngine;
using UnityEngine.Events;

namespace OxidationReductionReaction_DORDEREN_17
{
    public class Tongs : MonoBehaviour
    {
        [SerializeField] private GameObject beaker;
        [SerializeField] private GameObject silver;
        public Follow.FollowTarget target;

        public UnityEvent startEvent;
        public UnityEvent endEvent;
        private void OnTriggerEnter(Collider other)
        {
            // Matching is by name, so any collider with the same name as the silver also passes.
            if (other.name == silver.name)
            {
                GetComponent<Template.ObjectHight>().yHightMin = 0.9f;
                target.isPlay = true;
                startEvent.Invoke();
            }
        }
        private void OnMouseUp()
        {
            if (!silver.GetComponent<Template.FixObject>().isFixed)
            {
                endEvent.Invoke();
            }
        }
    }
}
