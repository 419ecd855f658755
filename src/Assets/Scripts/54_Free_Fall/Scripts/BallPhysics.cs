/*
 * Drops a ball let go above the first gate, using the gravity ExperimentManager gives for its
 * kind, and stops it at the second gate. It then reports the height between the gates and the time
 * the ball took between them. OnMouseUp starts the fall, Update moves the ball each frame, and
 * Measure works out the values the getters hand out. isThrew keeps another drop from starting
 * until RestPosition, run as a coroutine, clears it.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace FreeFall
{
    // A ball let go from the hand: it falls freely through the two photogates; the time between the gates and
    // the height between them go to the timer's screen and the table.
    public class BallPhysics : MonoBehaviour
    {
        public DragGameObject dragGameObject;
        public bool isThrew;
        [SerializeField] private string ballName = "Metal";
        [SerializeField] private TheSecondDetector theSecondDetector;
        [SerializeField] private float waitTime = 1f;

        private Vector3 startPosition;
        private bool isFalling;
        private float velocity;
        private float height;
        private float deltaTime;
        private float releaseHeight;

        private void Awake()
        {
            if (!dragGameObject)
            {
                dragGameObject = GetComponent<DragGameObject>();
            }
            startPosition = transform.position;
        }

        private void OnMouseUp()
        {
            if (isThrew || isFalling || dragGameObject.blockDrag)
                return;
            // A release below the first gate is ignored, since the ball would never pass it.
            if (transform.position.y < theSecondDetector.FirstDetectorHeight())
                return;
            dragGameObject.blockDrag = true;
            releaseHeight = transform.position.y;
            velocity = 0;
            isFalling = true;
        }

        private void Update()
        {
            if (!isFalling)
                return;
            float g = Gravity();
            // Velocity counts downward and grows by g each second from zero.
            velocity += g * Time.deltaTime;
            Vector3 position = transform.position;
            position.y -= velocity * Time.deltaTime;
            float bottom = theSecondDetector.transform.position.y;
            if (position.y <= bottom)
            {
                // The ball stops exactly at the second gate's height.
                position.y = bottom;
                isFalling = false;
            }
            transform.position = position;
            if (!isFalling)
            {
                // The time comes from the formula, not from the frames, so the frame rate does not
                // change it.
                Measure(g);
                isThrew = true;
                ExperimentManager.instance.UpdateText(this);
                ExperimentManager.instance.AddToTable(this, ballName);
            }
        }

        // From rest at the release point: speed v1 at the first gate, then h = v1 t + g t^2 / 2 down to the second.
        private void Measure(float g)
        {
            height = theSecondDetector.GetDiff();
            // Clamped at zero so the square root never gets a negative value.
            float drop = Mathf.Max(0, releaseHeight - theSecondDetector.FirstDetectorHeight());
            float v1 = Mathf.Sqrt(2 * g * drop);
            // With g at 9.8, a drop of 0.2 gives v1 of about 1.98; a height of 0.5 then gives
            // (3.704 - 1.98) / 9.8 ≈ 0.176 s.
            float t = (Mathf.Sqrt(v1 * v1 + 2 * g * height) - v1) / g;
            deltaTime = (float)System.Math.Round(t, 3);
        }

        private float Gravity()
        {
            // Any name other than "Metal" takes the cork gravity.
            return ballName == "Metal" ? ExperimentManager.instance.GetMetalGravity() : ExperimentManager.instance.GetCorkGravity();
        }

        public float GetHeight()
        {
            return height;
        }

        public float GetHeightMultiplyBy2()
        {
            // Twice the height, for plotting against the squared time.
            return height * 2;
        }

        public float GetDeltaTime()
        {
            return deltaTime;
        }

        public float GetDeltaTimeSquare()
        {
            return deltaTime * deltaTime;
        }

        public IEnumerator RestPosition()
        {
            yield return new WaitForSeconds(waitTime);
            isThrew = false;
            transform.position = startPosition;
            dragGameObject.blockDrag = false;
        }

        public IEnumerator DestroyGameObject()
        {
            yield return new WaitForSeconds(waitTime);
            Destroy(gameObject);
        }
    }
}
