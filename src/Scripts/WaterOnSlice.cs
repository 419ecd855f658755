/*
 * Animates water onto a slide and a cover over it. DragWaterOn scales the water, disables the
 * pipette collider and completes the current step after one second. OnFixCover scales the water to
 * its covered shape.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace CharacteristicsOfProtists
{
    public class WaterOnSlice : MonoBehaviour
    {
        [SerializeField] private GameObject waterScale;

        /// <summary>
        /// Disabled on the first drag so the pipette cannot trigger DragWaterOn again through it.
        /// </summary>
        [SerializeField] private Collider pipetteCollider;

        public void DragWaterOn()
        {
            waterScale.transform.DOScale(new Vector3(0.15f, 0.15f, 0.12f), 2);

            pipetteCollider.enabled = false;


            // Step completion waits one second, so it lands midway through the two-second scale
            // tween.
            StartCoroutine(GoNext());
        }

        private IEnumerator GoNext()
        {
            yield return new WaitForSeconds(1f);
            // Uses the parameterless overload, so no specific step index is given.
            StepsOrderManager.instance.SetStepCompleted();
        }

        /// <summary>
        /// Flattens and widens the water over two seconds when the cover is fixed.
        /// </summary>
        public void OnFixCover()
        {
            waterScale.transform.DOScale(new Vector3(0.30704322f,0.19f,0.3801124f), 2);


        }
    }
}
