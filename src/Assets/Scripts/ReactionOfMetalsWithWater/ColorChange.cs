/*
 * While change is true, Update blends the material colour from its starting colour to color2 over
 * changeDurationSec seconds, then clears change. For example, with a 2 s duration t grows by
 * deltaTime/2 each frame. ResetC stops the blend and rewinds t to 0, so the next run starts from
 * color1 again.
 */
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class ColorChange : MonoBehaviour
    {

        public bool change;
        public float changeDurationSec;
        [SerializeField]
        private Color color2;
        [SerializeField]
        private Transform thermoCollider;

        private MeshRenderer mesh;
        private Color color1;
        private float t;

        void Awake()
        {
            mesh = GetComponent<MeshRenderer>();
            color1 = mesh.material.color;
        }
        void Update()
        {
            if (change)
            {
                mesh.material.color = Color.Lerp(color1, color2, t);
                // t can pass 1 on the last step, and Color.Lerp clamps it. Change is cleared on
                // the frame after the final colour is applied.
                if (t < 1)
                {
                    t += Time.deltaTime / changeDurationSec;
                }
                else
                 change = false;
            }
        }
        public void ResetC()
        {
            change = false;
            t = 0;
        }
    }
}
