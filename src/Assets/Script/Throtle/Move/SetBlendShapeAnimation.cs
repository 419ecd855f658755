/*
 * Animates one blend shape weight toward a target at a fixed rate per second, frame by frame in
 * Update. Increase and Decrease set the direction and the target. Update adds or subtracts
 * animationSpeed * deltaTime, writes the weight to the mesh, and stops once the target is reached
 * or passed. Only the decreasing direction fires onEndAnimation.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class SetBlendShapeAnimation : MonoBehaviour
    {
        public SkinnedMeshRenderer skineshRenderer;
        public int indexBlendshape;
        public float animationSpeed = 5;
        public bool shouldIncrease, shouldDecrease;

        public float currentFill, fullAmmountFill;
        public UnityEvent onEndAnimation;

        private void Start()
        {

            // Starting from the mesh's current weight makes the first step continue from what the
            // mesh shows instead of jumping from zero.
            currentFill = skineshRenderer.GetBlendShapeWeight(indexBlendshape);
        }

        public void Increase(float ammount)
        {
            shouldIncrease = true;
            shouldDecrease = false;
            fullAmmountFill = ammount;
        }

        public void Decrease(float ammount)
        {
            shouldIncrease = false;
            shouldDecrease = true;
            fullAmmountFill = ammount;
        }

        private void Update()
        {
            if (shouldIncrease && !shouldDecrease)
            {
                // Example: at speed 5 and 60 fps each frame adds about 0.083, so going from 0 to
                // 100 takes about 20 seconds. The value is not clamped, so the last step can pass
                // the target slightly.
                currentFill += animationSpeed * Time.deltaTime;

                skineshRenderer.SetBlendShapeWeight(indexBlendshape, currentFill);

                if (currentFill >= fullAmmountFill)
                    shouldIncrease = false;
            }
            else if (shouldDecrease && !shouldIncrease)
            {
                currentFill -= animationSpeed * Time.deltaTime;

                skineshRenderer.SetBlendShapeWeight(indexBlendshape, currentFill);

                if (currentFill <= fullAmmountFill)
                {
                    shouldDecrease = false;
                    onEndAnimation.Invoke();
                }
            }
        }
    }
}
