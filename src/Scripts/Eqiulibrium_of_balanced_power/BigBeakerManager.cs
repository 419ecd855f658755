/*
 * Pours a big beaker into a cylinder in three rounds picked by beakerCounter. It also toggles
 * animator bools by name and counts sound events. Each round sets new decrease and increase
 * targets on the two FillingSolotion parts. Rounds 1 and 2 also set pour times. Counter must be
 * called between rounds to advance beakerCounter.
 */
using UnityEngine;
using Template;
using TMPro;

namespace Pitch
{
    public class BigBeakerManager : MonoBehaviour
    {
        public FillingSolotion beakerRotate;
        public FillingSolotion cylinderFill;
        public RotateToEmpty beakerEmpty;
        public RotateToEmpty cylinderRotate;
        public int beakerCounter;
        public Animator anim;
        public AudioSource audio;
        public AudioClip[] audioCliop;
        public int counter;
        public string[] animName;
        public void BeakerFilling()
        {
            // Round 0 takes 77.2 from the beaker and 34.9 into the cylinder.
            if (beakerCounter == 0)
            {
                beakerRotate.Decrease(77.2f);
                cylinderFill.Increase(34.9f);
            }
            if (beakerCounter == 1)
            {
                // Both pour times use beakerEmpty's current index, so the two otherObjects arrays
                // must line up.
                beakerEmpty.otherObjects[beakerEmpty.currentIndex].timeToEmpty = 4;
                cylinderRotate.otherObjects[beakerEmpty.currentIndex].timeToEmpty = 4;
                beakerRotate.Decrease(41);
                cylinderFill.Increase(70.3f);
            }
            if (beakerCounter == 2)
            {
                beakerEmpty.otherObjects[beakerEmpty.currentIndex].timeToEmpty = 4.5f;
                cylinderRotate.otherObjects[beakerEmpty.currentIndex].timeToEmpty = 5.2f;
                beakerRotate.Decrease(00);
                cylinderFill.Increase(98.6f);
                // The last round raises the cylinder's fill speed to 20.
                cylinderFill.fillingSpeed = 20;
            }
        }
        public void Counter()
        {
            beakerCounter++;
        }
        /// <summary>
        /// index picks the bool name from animName, and StopAnimation clears the same name.
        /// </summary>
        public void SpoonAnimation(int index)
        {
            anim.SetBool(animName[index], true);
        }
        public void StopAnimation(int index)
        {
            anim.SetBool(animName[index], false);
        }
        public void SoundCounter()
        {
            counter++;
        }
        void Sound1()
        {
            audio.PlayOneShot(audioCliop[0]);
        }
    }
}
