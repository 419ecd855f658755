/*
 * Tweens this object to a fixed local position and a world rotation, both over the same duration.
 */
using DG.Tweening;
using UnityEngine;

namespace Factors_affecting_kinetic
{
    public class MoveTrack : MonoBehaviour
    {
        [SerializeField] Vector3 position;
        [SerializeField] Quaternion rotate;
        /// <summary>
        /// Tween duration in seconds, shared by the move and the rotation.
        /// </summary>
        [SerializeField] float speed;

        public void StartAnimate()
        {
            transform.DOLocalMove(position, speed);
            // DORotate works on the world rotation, while the move above works on the local
            // position.
            transform.DORotate(rotate.eulerAngles, speed);
        }

    }
}
