/*
 * Toggles a tap on click, using an open flag that FillTapWater sets. When the tap is not flagged
 * open, a click rotates the key to tapKeyPoint over 2 seconds, plays water and sound, disables the
 * key collider and unblocks beaker dragging. When it is flagged open, a click hides the water,
 * stops the sound, rotates the key back to its start angles, fires onClose and clears the flag.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
namespace Electrical_conductivity_312
{
    public class TapKey : MonoBehaviour
    {

        public GameObject tapKey;
        public GameObject beaker;

        public AudioSource waterSound;
        public AudioSource waterInSound;
        public Vector3 tapKeyPoint;

        public ParticleSystem tapWater;
        public UnityEvent onClose;
        bool isOpen;

        public bool IsOpen { get => isOpen; set => isOpen = value; }




        Vector3 init;
        // Start is called before the first frame update
        void Start()
        {
            // Start angles are captured once, so closing always returns to the scene's initial
            // rotation.
            init = tapKey.transform.rotation.eulerAngles;
        }
        void OnMouseDown()
        {
            if (Template.EventsManager.instance)
            {
                // Step switching is locked on every click, whether opening or closing.
                Template.EventsManager.instance.DisableSwitchStepsOrder();
            }
            if (!IsOpen)
            {
                tapKey.transform.DORotate(tapKeyPoint, 2);
                tapWater.Play();
                waterSound.Play();
                // Stays unclickable until FillTapWater re-enables this collider at 65 fill.
                tapKey.GetComponent<Collider>().enabled = false;
                beaker.GetComponent<Template.DragGameObject>().blockDrag = false;

            }
            // The opening branch never sets IsOpen, so one click never runs both branches.
            if (IsOpen)
            {
                tapWater.gameObject.SetActive(false);
                waterSound.Stop();
                tapKey.transform.DORotate(init, 2);
                onClose.Invoke();
                IsOpen = false;
            }
        }
    }
}
