/*
 * Shrinks blend shape 0 from 100 at incrmentSpeed per second once startIncrmenet is set, as
 * Cup.AddDirts does. Writes stop once value reaches limit, but the flag stays on.
 */
using UnityEngine;

namespace Competitive
{
    public class IncrmentBlend : MonoBehaviour
    {
        public float incrmentSpeed = 1;
        public bool startIncrmenet;
        float value = 100;
        public float limit;
        SkinnedMeshRenderer skinnedMesh;
        private void Start()
        {
            skinnedMesh = GetComponent<SkinnedMeshRenderer>();
        }
        private void Update()
        {
            if (!startIncrmenet)
            {
                return;
            }
            value -= incrmentSpeed * Time.deltaTime;
            if(value> limit)
            {
                skinnedMesh.SetBlendShapeWeight(0, value);
            }
        }
    }
}
