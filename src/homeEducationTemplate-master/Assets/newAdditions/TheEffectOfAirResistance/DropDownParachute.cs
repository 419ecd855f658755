/*
 * Releases a parachute only if it has neither landed nor started falling and is within 0.05 units
 * of the reference height. A release starts its Fall, locks dragging and repositioning, hands it
 * to physics and enables its animator. Otherwise a message is shown.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace TheEffectOfAirResistance59
{
    public class DropDownParachute : MonoBehaviour
    {

        [SerializeField] Transform height;



        public void Drop(GameObject parachute)
        {


            if (parachute.GetComponent<Parachute>().isLanded || parachute.GetComponent<Parachute>().isFalling)
                return;

            float dif = parachute.transform.position.y - height.position.y;


            // For example, a parachute at y 2.03 with the reference at 2.00 gives dif 0.03 and is
            // released; at 2.10 it is refused.
            if (dif >= -0.05f && dif <= 0.05f)
            {
                parachute.GetComponent<Parachute>().Fall();
                parachute.GetComponent<DragGameObject>().blockDrag = true;
                parachute.GetComponent<Template.RepostionObject>().enabled = false;
                parachute.GetComponent<Rigidbody>().isKinematic = false;
                parachute.GetComponent<Template.ClampDragObjects>().enabled = false;
                parachute.GetComponent<Animator>().enabled = true;



            }
            else
            {
                MessageRobot.instance.ShowTextMessageWith("notDroped", false, 0.9f);
            }

        }

    }


}
