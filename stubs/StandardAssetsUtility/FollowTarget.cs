// Stand-in for the Unity Standard Assets' FollowTarget (UnityStandardAssets.Utility.FollowTarget): while
// enabled, keeps its object at the target's position plus an offset, after the frame's moves.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class FollowTarget : MonoBehaviour
    {
        public Transform target;
        public Vector3 offset = new Vector3(0f, 7.5f, 0f);

        void LateUpdate()
        {
            transform.position = target.position + offset;
        }
    }
}
