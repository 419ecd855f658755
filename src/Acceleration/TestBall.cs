/*
 * Runs the ball in the acceleration experiment. When the ball enters the launch trigger it comes
 * off the drag helpers, plays its rolling sound and, if ExperimentManager allows, is pushed along
 * negative x with a speed that grows every physics step. Hitting the stopper freezes it and starts
 * a CorotinePause whose callback, ResetPosition, puts the ball, light gate and drag state back and
 * marks stepIndex complete. ballMoving carries the state between the two trigger branches, and
 * statusCollider carries the light gate's collider state from launch to reset.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace Acceleration
{
    public class TestBall : MonoBehaviour
    {
        public AudioClip moveBallClip;
        public AudioClip hitClip;
        private AudioSource audioSource;
        private CorotinePause corotinePause;
        /// <summary>
        /// Handed to CorotinePause in Start together with ResetPosition, so it sets how the
        /// post-stop pause is built.
        /// </summary>
        public float resetTime = 4;
        private Vector3 startPosition;
    	public Transform stopperName;
        public Transform lighteGate;
        public float factor;
        public float xSpeed;
        /// <summary>
        /// Set on entering the launch trigger and cleared on hitting the stopper, so neither
        /// trigger branch runs twice in a row.
        /// </summary>
        private bool ballMoving;
        public string nameToCompare;
        public bool startAcclerationMoition;

        private Collider lgColl;
        private Rigidbody rb;
        public int stepIndex;
        public int ballThrowsCounter;
        private Gate gate;
        /// <summary>
        /// The light gate collider's enabled state just before launch, so ResetPosition can return
        /// it to that state instead of leaving it on.
        /// </summary>
        private bool statusCollider;
        private void Start()
        {
            startPosition = transform.position;
            audioSource = GetComponent<AudioSource>();
            lgColl = lighteGate.GetComponent<Collider>();
            gate = lighteGate.GetComponent<Gate>();
            rb = GetComponent<Rigidbody>();
            // StartEvents here is paired with OnDestroyEvents in OnDestroy; the pause itself only
            // starts when the stopper is hit.
            corotinePause = new CorotinePause(resetTime, ResetPosition);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        void FixedUpdate()
        {
            // While paused the body is zeroed and made kinematic every step. It stays kinematic
            // after unpausing until the acceleration branch or StartMoving clears isKinematic.
            if (PauseManager.instance.isPaused)
            {
                rb.velocity = Vector3.zero;
                rb.useGravity = false;
                rb.isKinematic = true;
                return;
            }

            if (startAcclerationMoition)
            {
                rb.velocity = new Vector3(-xSpeed * Time.deltaTime, 0, 0);
                rb.useGravity = true;
                rb.isKinematic = false;
                // Speed compounds by factor*deltaTime each step. For example xSpeed 100, factor
                // 0.5 and deltaTime 0.02 give 101 next step, while this step's velocity was
                // -100*0.02 = -2 on x.
                xSpeed += (xSpeed * Time.deltaTime * factor);
                Time.timeScale = 0.9f;
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(nameToCompare) && ballMoving == false)
            {
                ballMoving = true;
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder1();
                }
                GetComponent<RepostionObject>().enabled = false;
                GetComponent<ClampDragObjects>().enabled = false;
                // Forces the drag helper to release the ball, because it is taken over by physics
                // from here on.
                GetComponent<DragGameObject>().OnMouseUp();
                audioSource.clip = moveBallClip;
                audioSource.Play();
                // Saved before forcing the collider on, so the earlier state survives until
                // ResetPosition.
                statusCollider = lgColl.enabled;
                lgColl.enabled = true;
                gate.blockDrag = true;
                if (ExperimentManager.instance.BallCanMove()){
                    // Snaps the ball to the trigger's first child so every run starts from the
                    // same point.
                    transform.position = other.transform.GetChild(0).position;
                    StartMoving();
                }
                else{
                    // If the experiment refuses the launch, the ball is held in place and
                    // ballMoving remains true.
                    rb.isKinematic = true;
                }
                
            }
            else if (other.name.Equals(stopperName.transform.name) && ballMoving == true) 
            {
                ballMoving = false;
                audioSource.Stop();
                audioSource.clip = hitClip;
                audioSource.Play();
                // Freezing all constraints stops the ball at the stopper; StartMoving clears them
                // to None on the next launch.
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                corotinePause.StartCorotinePause();
            }
        }

        private void StartMoving()
        {
            rb.useGravity = true;
            lgColl.enabled = true;
            startAcclerationMoition = true;
            rb.isKinematic = false;
            // The starting speed comes from ExperimentManager each launch, so acceleration from
            // the previous run does not carry over.
            xSpeed = ExperimentManager.instance.xSpeed;
            GetComponent<DragGameObject>().blockDrag = true;
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            ExperimentManager.instance.StopSlider();
        }

        public void ResetPosition()
        {
            rb.useGravity = false;
            gate.blockDrag = false;
            lgColl.enabled = statusCollider;
            startAcclerationMoition = false;
            // Restores the position recorded in Start and zeroes velocity, leaving the ball ready
            // for another throw.
            transform.position = startPosition;
            xSpeed = ExperimentManager.instance.xSpeed;
            rb.velocity = Vector3.zero;
            GetComponent<DragGameObject>().blockDrag = false;
            GetComponent<RepostionObject>().enabled = true;
            StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            gate.SetTable();
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
        }
    }
}
