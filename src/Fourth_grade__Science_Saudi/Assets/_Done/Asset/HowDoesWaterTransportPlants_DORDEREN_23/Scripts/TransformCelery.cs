/*
 * TransformStart tweens the object's world Y to pos inside a DOTween sequence. speed is the
 * duration in seconds, so larger values move more slowly, and the completion callback does
 * nothing.
 */
using UnityEngine;
using DG.Tweening;
namespace HowDoesWaterTransportPlants_DORDEREN_23
{
    public class TransformCelery : MonoBehaviour
    {
        public float pos;
        public float speed;
        public void TransformStart()
        {
            DOTween.Sequence().Append(transform.DOMoveY(pos, speed)).OnComplete(() =>
            {
            });
        }
    }
}
