/*
 * Pours the graduated cylinder into the beaker through RotateToEmpty's events. When pouring
 * starts, it shows the water effect, plays sound clip 1, calls Increase(10) on the beaker and
 * Decrease(0) on the cylinder. When pouring ends, it hides the effect and completes the current
 * step. BlockDraginig blocks dragging only while the instruction list is not completed.
 */
using Template;
using UnityEngine;

namespace PureWater
{
    public class EmptyGraduate : MonoBehaviour
    {
        [SerializeField]
        FillingSolotion beakerFill;
        [SerializeField]
        ParticleSystem waterEffect;

        RotateToEmpty toEmpty;
        FillingSolotion graduateFill;
        BlockDragObjects blockDrag;
        private void Start()
        {
            toEmpty = GetComponent<RotateToEmpty>();
            graduateFill = GetComponent<FillingSolotion>();
            blockDrag = GetComponent<BlockDragObjects>();
            toEmpty.startFill.AddListener(EmptyGraguate);
            toEmpty.endFill.AddListener(GoNext);

        }

        void EmptyGraguate()
        {
            waterEffect.gameObject.SetActive(true);
            waterEffect.Play();
            SoundSceneManager.instance.PlayClip(1);
            beakerFill.Increase(10);
            graduateFill.Decrease(0);         
        }

        void GoNext()
        {
            waterEffect.Stop();
            waterEffect.gameObject.SetActive(false);
            StepsOrderManager.instance.SetStepCompleted();
        }

        public void BlockDraginig()
        {
            if (!ListInstructionsManager.instance.Completed)
            {
                blockDrag.BlockDarg();
            }
        }
    }
}
