/*
 * When the ball enters, this widens the box collider by 25% on x, plays the open animation and
 * raises the first beaker's liquid by 70.
 */
using Template;
using UnityEngine;

namespace SpecificHeatMeasurement85
{
    public class Malgt : MonoBehaviour
    {

        public string ballName;
        public FillingSolotion waterLiquedB1;
        public Animator animator;
        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(ballName))
            {
                Vector3 size = GetComponent<BoxCollider>().size;
                // Each entry compounds the widening, so a width of 1 becomes 1.25 and then 1.5625.
                size.x *= 1.25f;
                GetComponent<BoxCollider>().size = size;
                animator.SetTrigger("open");
                waterLiquedB1.Increase(70f);
            }
        }

    }
}
