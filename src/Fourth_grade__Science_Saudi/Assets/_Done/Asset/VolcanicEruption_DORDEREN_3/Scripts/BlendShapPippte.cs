/*
 * Shows or hides the pipette's liquid to follow the SimplePippet on the same object. Awake caches
 * the component, and Start subscribes: a fill shows the fillSolotion object, and a drop hides it.
 */
using Pippet;
using UnityEngine;
namespace VolcanicEruption3
{
    public class BlendShapPippte : MonoBehaviour
    {
        SimplePippet simplePippet;
        void Awake()
        {
            simplePippet = GetComponent<SimplePippet>();
        }
        void Start()
        {
            simplePippet.dropp.AddListener(DisableBlend);
            simplePippet.fill.AddListener(EnableBlend);
        }
        public void DisableBlend()
        {
            // Hidden only when the pipette no longer reports filled after the drop.
            if (!simplePippet.isFill)
            {
                simplePippet.fillSolotion.gameObject.SetActive(false);
            }
        }
        public void EnableBlend()
        {
            simplePippet.fillSolotion.gameObject.SetActive(true);
        }
    }
}
