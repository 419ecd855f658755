/*
 * Once startIncrmenet is set, lowers blend shape 0 from 100 at incrmentSpeed per second and stops
 * writing when the value reaches limit.
 */
using UnityEngine;

namespace FluidFlow
{
    public class IncrmentBlend : MonoBehaviour
    {
        public float incrmentSpeed = 1;
        /// <summary>
        /// Starts at 100 whatever weight the mesh already has, so the first frame writes a value
        /// just under 100.
        /// </summary>
        float value = 100;
        SkinnedMeshRenderer skinnedMesh;

        public bool startIncrmenet;
        public float limit;

        // Start is called before the first frame update
        void Start()
        {
            skinnedMesh = GetComponent<SkinnedMeshRenderer>();
        }

        // Update is called once per frame
        void Update()
        {
            if(!startIncrmenet)
            {
                return;
            }
            value -= incrmentSpeed * Time.deltaTime;
            // For example, with speed 10 and limit 40, the shape falls from 100 and stops changing
            // after 6 seconds. The counter itself keeps falling.
            if (value > limit)
            {
                skinnedMesh.SetBlendShapeWeight(0, value);
            }
        }
    }
}
