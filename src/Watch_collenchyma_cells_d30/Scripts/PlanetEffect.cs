/*
 * Holds the FillingSolotion components, assigned as a public array, that StartPlantEffect steps
 * through by index.
 */
using Rules;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace The_effect_of_light
{
    public class PlanetEffect : MonoBehaviour
    {
        public FillingSolotion[] plants;

        public void StartPlantEffect()
        {
            for (int i = 0; i < plants.Length; i++)
            {
            }
        }
    }
}
