/*
 * Spins the object about a local axis at a fixed speed once StartSpin is called, optionally
 * stopping by itself after a set time. Start and stop fire events only on real changes of state,
 * because each one ignores a call made when the spinner is already in the state it would set.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class SpinRotator : MonoBehaviour
    {
        [Header("Axis")]
        public SpinAxis axis = SpinAxis.Y;

        [Header("Direction")]
        public SpinDirection direction = SpinDirection.Clockwise;

        [Header("Spin Settings")]
        public float speed = 90f;          // Degrees per second
        public bool useDuration = false;
        public float duration = 2f;        // Optional auto stop time

        [Header("Events")]
        public UnityEvent onStartSpin;
        public UnityEvent onEndSpin;
        public UnityEvent onEndSpinDebug;

        private bool isSpinning;
        private float timer;

        void Update()
        {
            if (!isSpinning) return;

            // Degrees for this frame: at 90 °/s and a 0.02 s frame, 1.8°; AntiClockwise negates
            // it.
            float rotationAmount = speed * Time.deltaTime;

            // Apply direction
            if (direction == SpinDirection.AntiClockwise)
                rotationAmount *= -1f;

            // Apply rotation on selected axis
            switch (axis)
            {
                case SpinAxis.X:
                    transform.Rotate(rotationAmount, 0f, 0f, Space.Self);
                    break;

                case SpinAxis.Y:
                    transform.Rotate(0f, rotationAmount, 0f, Space.Self);
                    break;

                case SpinAxis.Z:
                    transform.Rotate(0f, 0f, rotationAmount, Space.Self);
                    break;
            }

            // The timer counts only while spinning and restarts at each StartSpin. The stop comes
            // on the first frame at or past duration, so the spin can run up to one frame longer.
            if (useDuration)
            {
                timer += Time.deltaTime;
                if (timer >= duration)
                {
                    StopSpin();
                }
            }
        }

        // ---------- PUBLIC METHODS ----------

        public void StartSpin()
        {
            // A second start while spinning is ignored and does not restart the timer.
            if (isSpinning) return;

            isSpinning = true;
            timer = 0f;
            onStartSpin?.Invoke();
        }

        public void StopSpin()
        {
            Debug.Log("debug 1");
            // Stopping when already stopped does nothing and fires no event.
            if (!isSpinning) return;

            isSpinning = false;
            onEndSpin?.Invoke();
            Debug.Log("debug 1");
        }

        public void ToggleSpin()
        {
            // Flips between the two states through the guarded methods, so each flip fires its
            // event.
            if (isSpinning)
                StopSpin();
            else
                StartSpin();
        }

        // ---------- ENUMS ----------

        public enum SpinAxis
        {
            X,
            Y,
            Z
        }

        public enum SpinDirection
        {
            Clockwise,
            AntiClockwise
        }
    }
}
