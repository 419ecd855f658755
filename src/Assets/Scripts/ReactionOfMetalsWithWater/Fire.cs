/*
 * Creates one copy of the fire prefab under parent at the local origin with scale 0.1. Every frame
 * it resets each direct child of that copy to scale 0.1.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class Fire : MonoBehaviour
    {
        [SerializeField]
        private GameObject fire;
        [SerializeField]
        private Transform parent;

        private GameObject fire1;

        void Start()
        {
            fire1 = Instantiate(fire, parent);
            fire1.transform.localPosition = Vector3.zero;
            fire1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        }


        void Update()
        {
            // Only direct children are reset; deeper descendants keep whatever scale they have.
            foreach (Transform item in fire1.transform)
            {
                item.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            }

        }


    }
}
