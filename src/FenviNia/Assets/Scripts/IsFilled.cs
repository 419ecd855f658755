/*
 * Fills this container when an object named "50beaker" touches it. The first contact takes 0.02
 * from that beaker, plays the pour effect and sound, and lets Update raise this fill at fillSpeed
 * up to 0.345. Every such contact sets isFilled and unblocks dragging.
 */
using Liquid;
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class IsFilled : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem ps;

        public bool isFilled;

        private LiquidContainer lc;
        public float fillSpeed;
        bool increase;
        private void Awake()
        {
            lc = GetComponent<LiquidContainer>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if(other.name == "50beaker")
            {
                if(!isFilled)
                {
                    other.GetComponent<LiquidContainer>().fillAmountPercent -= 0.02f;
                    increase = true;
                    ps.Play();
                    ps.GetComponent<AudioSource>().Play();
                }
                isFilled = true;
                GetComponent<DragGameObject>().blockDrag =false;
                // Turning off the beaker's collider stops further trigger events from it.
                other.enabled = false;
            }

        }

        private void Update()
        {
            // With fillSpeed 0.1, an empty container reaches 0.345 in about 3.45 s, and the last
            // frame can pass 0.345 slightly.
            if (increase & lc.fillAmountPercent < 0.345f)
            {
                lc.fillAmountPercent += fillSpeed * Time.deltaTime;
            }
            else
            {
                if (lc.fillAmountPercent >= 0.345f)
                {
                    increase = false;
                }
            }
        }
    }
}
