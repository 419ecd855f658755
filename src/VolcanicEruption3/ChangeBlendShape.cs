/*
 * Sets one blend shape to endValue and reports completion of the current step, only on the first
 * call. The call can come from a mouse click while ready is true, or from a direct ChangeBlend
 * call, which ignores ready. ready starts false, so clicks do nothing until another component sets
 * it. OnMouseDown needs a collider on this object.
 */
namespace VolcanicEruption3
{
    using UnityEngine;
    using Template;

    public class ChangeBlendShape : MonoBehaviour
    {
        public SkinnedMeshRenderer skinnedMeshRenderer;
        public int indexBlendShape;
        public int endValue;
        private bool isChange;
        public bool ready { get; set; }
        private void OnMouseDown()
        {
            if (ready)
            {
                ChangeBlend();
            }
        }

        public void ChangeBlend()
        {
            // isChange keeps the weight change and the step completion to the first call.
            if (!isChange)
            {
                skinnedMeshRenderer.SetBlendShapeWeight(indexBlendShape, endValue);
                isChange = true;
                StepsOrderTemplate.instance.SetStepCompleted();
            }

        }

    }
}
