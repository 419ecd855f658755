/*
 * Clicking this collider calls Increase(61) on fillingSolotion, moves moveToPoint to point 0 and
 * completes the current step. BubblesAnimation shows the bubbles, sets the Animator's Bubble flag
 * and hides the bubbles after 15 seconds. Return calls Increase(97) on fill after 12 seconds.
 */
using UnityEngine;
using Template;

namespace Acidic_or_basic_properties_of_oxides_of_some_elements
{
    public class HoseManager : MonoBehaviour
    {
        public FillingSolotion fillingSolotion;
        public FillingSolotion fill;
        public MoveToPoint moveToPoint;
        public GameObject bubbles;

        public Animator anim;
        void Start()
        {
        }

        private void OnMouseDown()
        {
            fillingSolotion.Increase(61f);
            BeakerAnimatio();
            StepsOrderTemplate.instance.SetStepCompleted();
        }

        public void BeakerAnimatio()
        {
            moveToPoint.MoveTo(0);
        }

        public void BubblesAnimation()
        {
            bubbles.SetActive(true);
            anim.SetBool("Bubble", true);
            // Invoke finds the method by its name string, so renaming BubbleDeActivate breaks this
            // call without a compile error.
            Invoke("BubbleDeActivate", 15);
        }

        public void BubbleDeActivate()
        {
            bubbles.SetActive(false);
        }

        public void Return()
        {
            Invoke("ReturnToNormal", 12);
        }

        public void ReturnToNormal()
        {
            fill.Increase(97f);
        }
    }
}
