/*
 * Provides a static instance for switching the colliders of the experiment objects and tooltip
 * boxes on or off. Awake sets the instance and turns the element colliders off.
 */
using UnityEngine;
using DG.Tweening;

namespace Template
{
    public class ListExperimentObjects : MonoBehaviour
    {
        public static ListExperimentObjects instance;
        public GameObject[] elements;
        public BoxCollider[] toolTipElemnets;

        void Awake()
        {
            instance = this;
            ActiveObjects(false);
        }

        public void ActiveObjects(bool value)
        {
            foreach(GameObject item in elements)
            {
                // GetComponent<Collider> returns one collider of any type, so each element must
                // have at least one.
                item.GetComponent<Collider>().enabled = value;
            }

            foreach (GameObject item in elements)
            {
                // A second pass switches an element's SphereCollider as well, even when another
                // collider was found first.
                SphereCollider item1 = item.GetComponent<SphereCollider>();
                if (item1)
                {
                    item1.enabled = value;
                }
            }
        }
        
        public void AcveToolTipElements(bool value)
        {
            foreach(BoxCollider item in toolTipElemnets)
            {
                item.enabled = value;
            }
        }
    }
}
