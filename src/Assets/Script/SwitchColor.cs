/*
 * Toggles a mesh's material color between color_Off and color_On, flipping isOn on each call.
 */
using UnityEngine;

namespace Template
{

    public class SwitchColor : MonoBehaviour
    {
        public MeshRenderer meshRenderer;
        public Color color_On;
        public Color color_Off;
        public bool isOn;


        public void SwithcLightColor()
        {

            if (isOn)
            {
                // Renderer.material returns a per-renderer material instance, so other objects
                // sharing the material keep their color.
                meshRenderer.material.color = color_Off;
            }
            else
            {
                meshRenderer.material.color = color_On;

            }
            isOn = !isOn;
        }
    }
}
