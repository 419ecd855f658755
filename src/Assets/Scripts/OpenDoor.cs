/*
 * Opens or closes a door by distance. Each frame, while the camera index is 1, the character's
 * distance to the target point is compared with the threshold: inside it the door moves to point
 * 0, outside to point 1. Any other camera index closes an open door. The isOpen flag makes each
 * change fire once, so the sound and move start only on a transition.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class OpenDoor : MonoBehaviour
    {
        [SerializeField] public Transform fpsCharacter;
        public Transform targetPoint;
        public float distanceThreshold;
        public UnityEvent onOpen;

        private MoveToPoint toPoint;
        private AudioSource audioSource;
        private bool isOpen = false;
        private void Awake()
        {
            toPoint = GetComponent<MoveToPoint>();
            audioSource = GetComponent<AudioSource>();
        }

        private void Update()
        {
            if (FPSManager.instance.indexCamera == 1)
            {
                float distance = Mathf.Abs(Vector3.Distance(fpsCharacter.position, targetPoint.position));
                // Strict comparison: a distance exactly equal to the threshold counts as outside.
                if (distance < distanceThreshold)
                {
                    if (!isOpen)
                    {
                        Open(true);
                    }
                }
                else
                {
                    if (isOpen)
                    {
                        Open(false);
                    }
                }
            }
            else
            {
                if (isOpen)
                {
                    Open(false);
                }
            }
        }

        private void Open(bool open)
        {
            // The flag is set first, so from the next frame Update sees the new state and does not
            // retrigger.
            isOpen = open;
            audioSource.Play();
            if (open)
            {
                toPoint.MoveTo(0);
            }
            else
            {
                toPoint.MoveTo(1);
            }
        }
    }
}
