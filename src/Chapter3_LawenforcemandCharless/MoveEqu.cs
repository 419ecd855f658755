/*
 * Animates the apparatus. MoveAll slides movX left by distX and movY down by dist over duration
 * seconds, turning the wheel by the angle that rolling dist along its circumference gives.
 * ResetAll sets up a move back to the stored start positions and hands the weight back. Update
 * eases both moves with (t/duration)^4, then marks step 5 done, shows the switch panel and enables
 * the weight fixer. rdy blocks new calls while a move runs, and rest lets MoveAll run only once
 * per reset.
 */
using UnityEngine;
using Template;
namespace MovOnAir
{
    public class MoveEqu : MonoBehaviour
    {
        public float duration;
        public bool stop;

        /// <summary>
        /// rest means a reset has happened since the last move; rdy means no animation is running;
        /// mov is set only by MoveAll and is never cleared here, so later resets also animate.
        /// </summary>
        bool rest = true, rdy = true, mov = false;
        /// <summary>
        /// t is the elapsed animation time; toRotate is the total wheel turn in degrees for the
        /// current move.
        /// </summary>
        float t = 1, toRotate;

        public Transform movX, movY;
        Vector3 pos1, pos2, inipos1, inipos2, newPos1, newPos2;
        public Transform wheel;
        public float wheelR;
        float wheelC;
        Quaternion startRot;
        public GameObject swithcerPanel;
        public float dist;
        public float distX;
        public Collider wFixer;
        public Collider timer;
        public GameObject sp;
        public AudioSource as1;
        public AudioSource as2;
        /*this to reset waights*/
        public FixAndEditRead fixAndEditRead;
        void Start()
        {
            inipos1 = movX.localPosition;
            inipos2 = movY.localPosition;
            // Circumference is 2πr, so travelling one circumference is a full turn; wheelR 0.1
            // gives about 0.628, so dist 0.314 turns about 180 degrees.
            wheelC = Mathf.PI * 2 * wheelR;
        }
        [ContextMenu("y")]
        public void ResetAll()
        {
            if (!rdy)
                return;
            pos1 = movX.localPosition;
            pos2 = movY.localPosition;

            newPos1 = inipos1;
            newPos2 = inipos2;

            // On reset, the wheel turns by the x distance movX travels back, converted to degrees.
            toRotate = ((pos1.x - newPos1.x) / wheelC) * 360;
            startRot = wheel.localRotation;

            t = 0;
            rdy = false;
            // Return trips take one second, replacing the weight-based duration.
            duration = 1;
            stop = false;
            rest = true;
            as1.Stop();
            as2.Stop();
            fixAndEditRead.ResetWaight();
        }

        [ContextMenu("x")]
        public void MoveAll()
        {
            if (!rdy)
                return;
            if (!rest)
                return;
            sp.SetActive(false);
            pos1 = movX.localPosition;
            pos2 = movY.localPosition;

            newPos1 = new Vector3(movX.localPosition.x - distX, movX.localPosition.y, movX.localPosition.z);
            newPos2 = new Vector3(movY.localPosition.x, movY.localPosition.y - dist, movY.localPosition.z);

            startRot = wheel.localRotation;
            toRotate = (dist / wheelC) * 360;

            t = 0;

            mov = true;
            rdy = false;
            stop = false;
            rest = false;
            as1.PlayOneShot(as1.clip);
            as2.PlayOneShot(as2.clip);
        }
        void Update()
        {
            if (stop)
                return;
            if (mov)
            {
                if (t <= duration)
                {
                    t += Time.deltaTime;
                    // Quartic easing: at half the duration only 1/16 of the distance is covered.
                    movX.localPosition = Vector3.Lerp(pos1, newPos1, Mathf.Pow(t / duration, 4));
                    movY.localPosition = Vector3.Lerp(pos2, newPos2, Mathf.Pow(t / duration, 4));

                    // Rotation is added on z to the starting rotation, scaled by the same eased
                    // fraction.
                    wheel.localRotation = Quaternion.Euler(startRot.eulerAngles.x, startRot.eulerAngles.y, startRot.eulerAngles.z + toRotate * Mathf.Pow(t / duration, 4));

                    // The frame on which t passes duration finishes the step; stop then halts
                    // Update until the next move or reset.
                    if (t > duration)
                    {
                        rdy = true;
                        swithcerPanel.SetActive(true);
                        StepsOrderManager.instance.SetStepCompleted(5);
                        stop = true;
                        wFixer.enabled = true;
                    }
                }
            }
        }
    }
}
