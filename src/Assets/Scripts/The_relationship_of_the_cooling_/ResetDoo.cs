/*
 * Controls the fridge door. Start records its starting rotation. alreadyDraged opens the door once
 * while the first beaker is being dragged. CloseFridgeDoor tweens the door back to the recorded
 * rotation over two seconds, with a sound.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace The_relationship_of_the_cooling {
    public class ResetDoo : MonoBehaviour
    {
        Vector3 doorRotation;
        bool opened;
        public int counter;
        public GameObject baker1;
        RotateObject rotateObject;
        AudioSource audioSource;
        void Start()
        {
            // Captured in Start, so CloseFridgeDoor returns to the rotation the door had when it
            // started.
            doorRotation = gameObject.transform.rotation.eulerAngles;
            rotateObject = GetComponent<RotateObject>();
            audioSource = GetComponent<AudioSource>();
        }
        public void CloseFridgeDoor()
        {
            audioSource.Play();
            gameObject.transform.DORotate(doorRotation, 2);
        }

        public void nextPhase()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
        }
        public void alreadyDraged()
        {
            // opened makes the opening run at most once.
            if (!opened && baker1.GetComponent<DragGameObject>().isDraging)
            {

                audioSource.Play();
                rotateObject.StartAfter(.5f);
                opened = true;
            }
        }
    }
}
