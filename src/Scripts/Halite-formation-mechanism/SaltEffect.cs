/*
 * Keeps an inspector-assigned array of salt GameObjects.
 */
using UnityEngine;

namespace Halite_formation_mechanism
{
    public class SaltEffect : MonoBehaviour
    {
        public GameObject[] saltObjects;

        public void StartPlantEffect()
        {
            
        }
    }
}
