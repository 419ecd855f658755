/*
 * Advances every Plant in plants by one growth stage on each StartPlantEffect call.
 */
using UnityEngine;

namespace Competitive
{
    public class PlanetEffect : MonoBehaviour
    {
        public Plant[] plants;

        public void StartPlantEffect()
        {
            for (int i = 0; i < plants.Length; i++)
            {
                plants[i].Next();
            }
        }
    }
}
