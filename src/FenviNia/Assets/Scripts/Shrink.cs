using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class Shrink : MonoBehaviour
    {
        public float shrinkDurationSec;
        public bool shrink;


        private Vector3 startScale;
        private float t;

        void Start()
        {
            startScale = transform.localScale;
        }

        void Update()
        {
            if (shrink)
            {
                // Lerps from the Start scale to zero; shrinkDurationSec 2 at 60 fps takes about
                // 120 frames.
                transform.localScale = Vector3.Lerp(startScale, Vector3.zero, t);

                if (t < 1)
                    t += Time.deltaTime / shrinkDurationSec;
                else
                    shrink = false;
            }
        }
    }
}
