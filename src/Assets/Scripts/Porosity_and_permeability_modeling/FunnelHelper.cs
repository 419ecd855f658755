/*
 * Marks whether a funnel still awaits cotton, and which cotton to show once it is filled.
 */
using UnityEngine;

namespace Porosity_and_permeability_modeling
{
    public class FunnelHelper : MonoBehaviour
    {
        public GameObject newCotton;

        public bool isEmptyNow = true;
    }
}
