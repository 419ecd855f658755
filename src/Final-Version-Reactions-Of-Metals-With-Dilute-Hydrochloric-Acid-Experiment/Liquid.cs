/*
 * Pours liquid from a dragged container into a named graduated pipe. On contact while dragging, it
 * starts the pour particles, raises the pipe's fill and marks the pipe filled, and lowers its own
 * fill for 1.5 seconds. When the pipe is about to reach its last pour, the container disables its
 * collider and reports done.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class Liquid : MonoBehaviour
    {
        [SerializeField]
        private string otherObjectName;

        [SerializeField]
        private ParticleSystem water;

        [SerializeField]
        private FillingSolotion fillingSolution;

        public UnityEvent onCompleted;

        private DragGameObject dragGameObject;
        private void OnEnable()
        {
            dragGameObject = GetComponent<DragGameObject>();
        }

        private void OnTriggerEnter(Collider other)
        {
            // The pour starts only while the user drags this object, and only into a pipe that is
            // empty and below its pour limit.
            if(other.gameObject.name == otherObjectName && dragGameObject.isDraging)
            {
               GraduatedPipe graduatedPipe = other.GetComponent<GraduatedPipe>();
                if(graduatedPipe && !graduatedPipe.isFilled && graduatedPipe.currentNumberOfDropIn < graduatedPipe.maxNumberOfDropIn)
                {
                    water.gameObject.SetActive(true);

                    FillingSolotion fillingSolotion = other.gameObject.GetComponentInChildren<FillingSolotion>();

                    fillingSolotion.shouldIncrease = true;
                    fillingSolotion.shouldDecrease = false;


                    graduatedPipe.isFilled = true;

                    CheckIfDoneWithTheLiquid(graduatedPipe);

                    if (fillingSolution)
                    {
                        StartCoroutine(Decrease());
                    }

                }
            }
        }

        /// <summary>
        /// Lowering stops after 1.5 seconds, and shouldIncrease stays false.
        /// </summary>
        private IEnumerator Decrease()
        {
            fillingSolution.shouldDecrease = true;
            fillingSolution.shouldIncrease = false;

            yield return new WaitForSeconds(1.5f);

            fillingSolution.shouldDecrease = false;
        }

        private void CheckIfDoneWithTheLiquid(GraduatedPipe graduatedPipe)
        {
            // The pipe's count rises only when it pours into a glass pipe, so one is added here:
            // with a max of 2 and a count of 1, this refill is the last one needed.
            if(graduatedPipe.currentNumberOfDropIn + 1 >= graduatedPipe.maxNumberOfDropIn)
            {
                GetComponent<Collider>().enabled = false;

                GetComponent<StaticNotifyRule.StaticObject>().isDone = true;

                onCompleted?.Invoke();

                water.Stop();
            }
        }
    }
}
