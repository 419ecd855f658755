/*
 * Keeps this object at a fixed offset from a target while following is switched on with Play, and
 * leaves it in place after Stop.
 */
using UnityEngine;

namespace Follow
{
    public class FollowTarget : MonoBehaviour
    {
        public Transform target;
        public Vector3 offset = new Vector3(0, 7.5f, 0);
        [field: SerializeField]
        public bool isPlay { get; set; } = false;

        /// <summary>
        /// LateUpdate runs after the frame's Update calls, so the target has already moved; with
        /// the default offset, a target at (2,0,3) puts this object at (2,7.5,3).
        /// </summary>
        private void LateUpdate()
        {
            if (isPlay)
            {
                transform.position = target.position + offset;
            }
        }

        public void Play()
        {
            isPlay = true;
        }

        public void Stop()
        {
            isPlay = false;
        }
    }
}
