/*
 * Registers the mobile input singleton and, on wake, adds a SafeAreaPanel to the first child of
 * both the normal and the zoom input roots.
 */
using UnityEngine;

namespace Template
{
    public class MobileManager : MonoBehaviour
    {
        public static MobileManager instance;
        public GameObject mobileInputs;
        public GameObject zoomMobileInputs;
        public GameObject[] mobileObjects;
        public GameObject[] nonMobileObjects;
        private void Awake()
        {
            {
                instance = this;
                // Each root needs at least one child, or GetChild(0) throws.
                mobileInputs.transform.GetChild(0).gameObject.AddComponent(typeof(SafeAreaPanel));
                zoomMobileInputs.transform.GetChild(0).gameObject.AddComponent(typeof(SafeAreaPanel));

            }

        }
    }
}
