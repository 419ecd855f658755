/*
 * Lets a draggable iron weight sit on the balance. When BalanceWeights fires its weighing start,
 * and this is the weight being dragged and not yet done, it blocks dragging, snaps to the balance
 * point and disables step switching. GetWeights re-parents it to the stand's parent, turns
 * repositioning back on, re-enables switching and applies the current step template.
 */
using UnityEngine;
namespace TensionForce_JO_63
{
    public class IronWeights : MonoBehaviour
    {
        [SerializeField] Template.FixPostion posOnBalance;
        /// <summary>
        /// Mass is in kg and weight is in N. BalanceWeights matches currentWeight exactly against
        /// 0.98, 1.96 and 2.94, and names its animator trigger from currentMass.
        /// </summary>
        [Header("Kg")]
        public float currentMass;
        [Header("N")]
        public float currentWeight;
        Template.DragGameObject dragGameObject;
        Template.ClampDragObjects clampDragObjects;
        Template.RepostionObject repostionObject;
        public bool isDone;

        void Awake()
        {
            dragGameObject = GetComponent<Template.DragGameObject>();
            clampDragObjects = GetComponent<Template.ClampDragObjects>();
            repostionObject = GetComponent<Template.RepostionObject>();
        }
        void Start()
        {
            // Relies on BalanceWeights.instance having been set in its Awake. Every weight listens
            // to the same event, so the drag test in StartWeight picks out the one actually
            // placed.
            BalanceWeights.instance.onWeightStart.AddListener(StartWeight);
        }

        void StartWeight()
        {
            if (dragGameObject.isDraging && !isDone)
            {
                if (Template.EventsManager.instance)
                {
                    Template.EventsManager.instance.DisableSwitchStepsOrder1();
                }
                Template.ListExperimentObjects.instance.ActiveObjects(false);
                // isDone stops this weight from being placed again, and GetWeights does not clear
                // it.
                isDone = true;
                repostionObject.enabled = false;
                clampDragObjects.enabled = false;
                dragGameObject.blockDrag = true;
                transform.SetParent(posOnBalance.point.transform);
                transform.position = posOnBalance.point.position;
            }

        }

        public void GetWeights()
        {
            repostionObject.enabled = true;
            transform.SetParent(posOnBalance.transform.parent);
            dragGameObject.blockDrag = true;
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.EnableSwitchStepsOrder1();
            }
            Template.StepsOrderTemplate.instance.ApplyCurrent();
        }
    }
}
