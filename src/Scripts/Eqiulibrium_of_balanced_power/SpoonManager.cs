/*
 * Counts spoon actions and dropdown answers to move the experiment along. Sound1 to Sound4 play
 * clips 0 to 3. The fourth call to Counter enables the beaker collider and completes a step. Calls
 * five to eight each reveal one pair of dropdowns. The eighth call to CounterDrop returns the
 * tablet focus and completes a step.
 */
using UnityEngine;
using Template;
using TMPro;

namespace Pitch
{
    public class SpoonManager : MonoBehaviour
    {
        public AudioSource audio;
        public AudioClip[] audioCliop;
        public int counter;
        public int dropDownCounter;
        public GameObject[] dropdown1;
        public GameObject[] dropdown2;
        public BoxCollider beakerCollider;
        public TabletFocusOn focus;

        void Sound1()
        {
            audio.PlayOneShot(audioCliop[0]);
        }
        void Sound2()
        {
            audio.PlayOneShot(audioCliop[1]);
        }
        void Sound3()
        {
            audio.PlayOneShot(audioCliop[2]);
        }
        void Sound4()
        {
            audio.PlayOneShot(audioCliop[3]);
        }
        public void Counter()
        {
            counter++;
            // Each pair of dropdowns is shown exactly once, as counter passes 5, 6, 7 and 8. Calls
            // past 8 do nothing.
            if (counter == 4)
            {
                beakerCollider.enabled = true;
                StepsOrderTemplate.instance.SetStepCompleted();
            }
            if (counter == 5)
            {
                dropdown1[0].SetActive(true);
                dropdown2[0].SetActive(true);
            }
            if (counter == 6)
            {
                dropdown1[1].SetActive(true);
                dropdown2[1].SetActive(true);
            }
            if (counter == 7)
            {
                dropdown1[2].SetActive(true);
                dropdown2[2].SetActive(true);
            }
            if (counter == 8)
            {
                dropdown1[3].SetActive(true);
                dropdown2[3].SetActive(true);
            }
        }
        public void CounterDrop()
        {
            dropDownCounter++;
            // Eight calls are needed, and later calls do nothing.
            if (dropDownCounter == 8)
            {
                focus.PutObjectBack();
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
    }
}
