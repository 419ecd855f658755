/*
 * Declares serialized references to non-VR objects and a canvas, plus private camera and VR-object
 * fields, with no behavior of its own.
 */
using UnityEngine;

namespace Template
{
    public class VRManager : MonoBehaviour
    {

        [SerializeField]
        private GameObject[] nonVRObjects;

        [SerializeField]
        private Canvas canvas;

        private GameObject vrObject;
        private Camera cam;
    }
}
