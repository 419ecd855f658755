/*
 * Toggles a tap when it is clicked. Opening rotates the handle to tapKeyPoint over two seconds,
 * plays the water particles and sound, disables the handle's collider and fires onOpen. Opening
 * does not set IsOpen; another component sets it true once filling is done. Closing stops the
 * water, deactivates the particle object, rotates the handle back to the angles captured in Start
 * and fires onClose.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Evaporation_condensation
{
    public class TapKey : MonoBehaviour
    {
        public GameObject tapKey;
        public AudioSource waterSound;
        public AudioSource waterInSound;
        public Vector3 tapKeyPoint;
        public ParticleSystem tapWater;
        public UnityEvent onClose;
        public UnityEvent onOpen;

        bool isOpen;
        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; }
        }

        Vector3 init;

        private void Start()
        {
            init = tapKey.transform.rotation.eulerAngles;      
        }
        private void OnMouseDown()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            var tap = tapWater.main;        
            if (!IsOpen)
            {
                tapKey.transform.DORotate(tapKeyPoint, 2);
                tapWater.Play();
                waterSound.Play();
                tapKey.GetComponent<Collider>().enabled = false;
                onOpen.Invoke();
            }
            // The open branch leaves IsOpen false, so the two checks never both run on one click.
            if (IsOpen)
            {
                tapWater.Stop();
                tap.loop = false;             
                tapWater.gameObject.SetActive(false);
                waterSound.Stop();
                tapKey.transform.DORotate(init, 2);           
                onClose.Invoke();
                IsOpen = false;
            }
               
        }
    }
}
