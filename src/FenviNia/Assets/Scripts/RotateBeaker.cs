/*
 * Pours a filled water beaker into this one. On contact it empties the water beaker, marks this
 * step part done, plays the pour effect and grows blend shape 9 of the target mesh toward 80.
 * After 4.1 s the water beaker's drag is blocked and thing's collider is switched on. ResetThings
 * stops the growth and rewinds it.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class RotateBeaker : MonoBehaviour
    {
        [SerializeField]
        private Transform thing;
        [SerializeField]
        private SkinnedMeshRenderer blend;
        [SerializeField]
        private float fillSpeed;
        [SerializeField]
        private ParticleSystem ps;

        private float currentFill;
        private bool increase;
        private void OnTriggerEnter(Collider other)
        {
            if (other.name != "waterbeaker")
                return;
            if (other.GetComponent<IsFilled>().isFilled == false)
                return;

            GetComponent<StepData>().finshedPart = true;
            blend.gameObject.SetActive(true);
            increase = true;
            other.GetComponent<IsFilled>().isFilled = false;
            other.GetComponent<Liquid.LiquidContainer>().fillAmountPercent = 0;
            ps.Play();
            ps.GetComponent<AudioSource>().Play();
            other.GetComponent<Collider>().enabled = false;
            // Disabling both colliders stops the same pour from being triggered twice.
            GetComponent<Collider>().enabled = false;
            StartCoroutine(WaitAndBlockDrag(other.GetComponent<DragGameObject>(), thing));
        }

        private void Update()
        {
            // With fillSpeed 20 the weight reaches 80 in about 4 s, and the last frame can pass 80
            // slightly.
            if (increase & currentFill < 80)
            {
                currentFill += fillSpeed * Time.deltaTime;
                blend.SetBlendShapeWeight(9, currentFill);
            }
        }

        public void ResetThings()
        {
            currentFill = 0f;
            increase = false;
        }

        IEnumerator WaitAndBlockDrag(DragGameObject d, Transform t)
        {
            // CheckAllPart runs at once, before the 4.1 s delay.
            GetComponent<CheckFinsh>().CheckAllPart();

            yield return new WaitForSeconds(4.1f);
            d.blockDrag = true;
            t.GetComponent<Collider>().enabled = true;
        }
    }
}
