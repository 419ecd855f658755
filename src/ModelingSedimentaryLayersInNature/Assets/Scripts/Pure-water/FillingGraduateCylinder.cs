/*
 * Pours this beaker into the graduated cylinder through RotateToEmpty's events. When pouring
 * starts, it plays the water effect and sound clip 1, calls Decrease(90) on the beaker and
 * Increase(100) on the cylinder. When pouring ends, it hides the effect, unblocks dragging the
 * cylinder and turns off this beaker's collider. It also calls InActiveOtherObjectsIsFill(0) and
 * repositions tools when an EventsManager exists.
 */
using Template;
using UnityEngine;

namespace PureWater
{
    public class FillingGraduateCylinder : MonoBehaviour
    {
        public FillingSolotion graduateFill;
        public BlockDragObjects graduate;
        public ParticleSystem waterEffect;
        public bool isFill;

        RotateToEmpty toEmpty;
        FillingSolotion beakerFill;
        Collider beakerCollider;

        private void Start()
        {
            toEmpty = GetComponent<RotateToEmpty>();
            beakerFill = GetComponent<FillingSolotion>();
            beakerCollider = GetComponent<Collider>();
            toEmpty.startFill.AddListener(FillGraduate);
            toEmpty.endFill.AddListener(EndFill);
        }

        void FillGraduate()
        {
            waterEffect.gameObject.SetActive(true);
            waterEffect.Play();
            SoundSceneManager.instance.PlayClip(1);
            beakerFill.Decrease(90);
            graduateFill.Increase(100);
        }

        void EndFill()
        {
            waterEffect.Stop();
            waterEffect.gameObject.SetActive(false);
            graduate.UnBlockDarg();
            beakerCollider.enabled = false;
            toEmpty.InActiveOtherObjectsIsFill(0);         
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
        }
    }
}
