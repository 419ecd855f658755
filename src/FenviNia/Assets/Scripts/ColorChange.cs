/*
 * Fades this object's material colour from its starting colour, read in Awake, toward color2 over
 * changeDurationSec each time change is set true, and turns the flag off when done.
 */
using UnityEngine;

namespace SodiumReaction
{
    public class ColorChange : MonoBehaviour
    {
        public bool change;
        [SerializeField]
        private float changeDurationSec;
        [SerializeField]
        private Color color2;

        private MeshRenderer mesh;
        private Color color1;
        private float t;

        private void Awake()
        {
            mesh = GetComponent<MeshRenderer>();
            color1 = mesh.material.color;
        }

        private void Update()
        {
            if (!change)
                return;
            // Color.Lerp clamps t, so a final step past 1 still shows exactly color2.
            mesh.material.color = Color.Lerp(color1, color2, t);

            if (t < 1)
                t += Time.deltaTime / changeDurationSec;
            else
            {
                change = false;
                t = 0;
            }
        }
    }
}
