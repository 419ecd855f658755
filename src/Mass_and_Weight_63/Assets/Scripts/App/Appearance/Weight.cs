/*
 * Places a weight on the balance while it is being dragged and lifts it off when weighing ends,
 * using Balance's two events. Awake caches the drag and reposition components, and Start
 * subscribes to the events, so Balance.instance must exist by then.
 */
using UnityEngine;
using Template;

namespace MassAndWeight63
{
    public class Weight : MonoBehaviour
    {
        [SerializeField]
        FixPostion posOnBalance;
        [Header("Kg")]
        public float currentMass;
        [Header("N")]
        public float currentWeight;
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        public bool isDone;
        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }
        void Start()
        {
            Balance.instance.onWeightStart.AddListener(StartWeight);
            Balance.instance.onWeightEnd.AddListener(EndWeight);
        }

        void StartWeight()
        {
            // Only the weight being dragged and not yet placed responds, so other weights ignore
            // the same event.
            if (dragGameObject.isDraging && !isDone)
            {
                isDone = true;
                repostionObject.enabled = false;
                dragGameObject.blockDrag = true;
                // Parents the weight to the balance point first, then snaps its world position
                // there.
                transform.SetParent(posOnBalance.point.transform);
                transform.position = posOnBalance.point.position;
                // Unity's bool check, so a missing or destroyed EventsManager skips this call.
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }
                ListExperimentObjects.instance.ActiveObjects(false);
            }
        }

        void EndWeight()
        {
            // Nothing here clears isDone, so a weight is placed only once.
            if (isDone)
            {
                repostionObject.enabled = true;
                // Moves the weight under the parent of posOnBalance; blockDrag stays true, so it
                // is still not draggable.
                transform.SetParent(posOnBalance.transform.parent);
                StepsOrderManager.instance.InterActiveObjects();
            }
        }
    }
}
