using System.Collections;
using UnityEngine;

namespace Liquid
{
    // A beaker that pours its liquid: it moves to the reference point, tilts as the reference does,
    // empties its liquid down to the liquid's low limit, then goes back to where it was.
    public class LiquidBeaker : MonoBehaviour
    {
        public Transform transformReference;
        public FillEmptyLiquid fillEmpty;
        [SerializeField]
        private float moveDuration = 1f;

        private bool isPouring;

        public void StartEffect()
        {
            if (!isPouring)
            {
                StartCoroutine(Pour());
            }
        }

        IEnumerator Pour()
        {
            isPouring = true;
            Vector3 startPosition = transform.position;
            Quaternion startRotation = transform.rotation;
            yield return Move(startPosition, transformReference.position, startRotation, transformReference.rotation);
            fillEmpty.startIncrment = false;
            fillEmpty.startDecrment = true;
            yield return new WaitWhile(() => fillEmpty.startDecrment);
            yield return Move(transform.position, startPosition, transform.rotation, startRotation);
            isPouring = false;
        }

        IEnumerator Move(Vector3 fromPosition, Vector3 toPosition, Quaternion fromRotation, Quaternion toRotation)
        {
            float time = 0f;
            while (time < moveDuration)
            {
                time += Time.deltaTime;
                float t = time / moveDuration;
                transform.position = Vector3.Lerp(fromPosition, toPosition, t);
                transform.rotation = Quaternion.Slerp(fromRotation, toRotation, t);
                yield return null;
            }
        }
    }
}
