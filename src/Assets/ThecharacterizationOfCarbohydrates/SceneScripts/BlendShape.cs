/*
 * Once the object is enabled, grows blend shape 0 of the attached SkinnedMeshRenderer by
 * blendSpeed each frame until the weight reaches 100.
 */
using UnityEngine;

namespace Replacment
{
    public class BlendShape : MonoBehaviour
    {
        SkinnedMeshRenderer skinnedMeshRenderer;
        float blendSpeed=1;
        float blendValue;
        bool startIncrment=false;

        void Awake()
        {
            skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        }
        private void OnEnable()
        {
            startIncrment = true;
        }
        // Update is called once per frame
        void Update()
        {
            if (startIncrment)
            {
                // Frame-based rather than time-based: starting from 0 at speed 1 it takes 100
                // frames to reach 100, and the weight then stays there.
                if (blendValue < 100)
                {
                    blendValue += blendSpeed;
                }
                skinnedMeshRenderer.SetBlendShapeWeight(0, blendValue);

            }
        }
    }
}
