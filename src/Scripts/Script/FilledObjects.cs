/*
 * FilledObjects fades a renderer's material to a colour over five seconds unless flagged as a
 * burette. Drop pairs a drop's Rigidbody with a colour.
 */
using UnityEngine;
using DG.Tweening;

namespace Acid_and_base_neutralization
{
    [System.Serializable]
    public class FilledObjects : MonoBehaviour
    {
        public bool isburret;
        [SerializeField] SkinnedMeshRenderer conicalMaterial;
        public void Coloring(Color color)
        {
            if (!isburret)
                conicalMaterial.gameObject.GetComponent<Renderer>().material.DOColor(color, 5);

        }
    }
    [System.Serializable]
    public class Drop
    {
        /// <summary>
        /// BuretteKey releases the drop by turning on this body's gravity.
        /// </summary>
        public Rigidbody matDrops;
        public Color colorEffect;
    }
}
