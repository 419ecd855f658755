/*
 * Accepts objects named otherName only after ligthSwitch is active, and otherwise reminds the user
 * through MessageRobot. Each accepted object is locked against dragging, repositioning and
 * clamping, then tweened onto the next placeholder. The second accepted object completes step 8.
 */
using Template;
using UnityEngine;
using DG.Tweening;

namespace Competitive
{
    public class LightCollider : MonoBehaviour
    {


        public Transform[] placeHolders;
        public string otherName;
        int index;
        public GameObject ligthSwitch;
        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName))
            {
                if (!ligthSwitch.activeInHierarchy)
                {
                    MessageRobot.instance.ShowTextMessageWith(Competitive.Constants.TurnTheLight, false, 3);
                    return;
                }
                other.GetComponent<DragGameObject>().blockDrag = true;
                other.GetComponent<RepostionObject>().enabled = false;
                other.GetComponent<ClampDragObjects>().enabled = false;
                // Objects past the placeholder count are still locked but stay where they are.
                if (index < placeHolders.Length)
                {
                    other.transform.DOMove(placeHolders[index].position, 0.5f);

                }
                index++;
                // The equality test means only the second entry completes the step; later entries
                // do not repeat it.
                if (index == 2)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(8);
                }
            }
        }
    }
}
