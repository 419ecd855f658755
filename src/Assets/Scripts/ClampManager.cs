using UnityEngine;
using Template;

namespace balancedAndUnbalancedForces
{
    /// <summary>
    ///	Class <c>ClampManager</c>
    ///	
    ///	This class handle when the student drag the red ball of the second experiment.
    /// </summary>
    public class ClampManager : MonoBehaviour
    {
        // reposition object turn off in this experment
        private RepostionObject repostionObject;

        // drag game object instance
        public DragGameObject dragGame;
        // to check the fill in the beaker increase or not
        public FillingSolotion fillingSolotion;
        // to check the rop allocation is filled or not
        public FillingSolotion ropFill;
        // to drag the blue ball 
        public GameObject ball;
        // to reactivate the area of the arrow once the ball is grabbed
        public GameObject areaArrow;
        // new clamp is hold by the tripod and the red ball
        public GameObject newClamp;
        // to control audio source 
        public AudioSource audioSource;
        // to control audio source 
        public AudioClip audioClip;
        // to check if the ball used gravity or not
        private bool useGravity;
        // redball is the ball my mouse use 
        public BoxCollider redball;

        /// <summary>
        /// When the mouse clicked at the second experiment
        /// </summary>
        void OnMouseDown()
        {
            // The flag makes this click act only once.
            if (!useGravity)
            {
                // Timers run in order: sound at 0.2 s, AddForce at 0.3 s making the ball kinematic
                // again, red ball collider off at 0.7 s. So the ball falls freely for about 0.3 s.
                ball.GetComponent<Rigidbody>().isKinematic = false;
                ball.GetComponent<Rigidbody>().useGravity = true;
                ball.GetComponent<BoxCollider>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                newClamp.GetComponent<BoxCollider>().enabled = false;
                Invoke("ActivateSphere", 0.7f);
                Invoke("AddForce", 0.3f);
                Invoke("StartEffect", 0.2f);
                ropFill.Decrease(1.5f);
                fillingSolotion.Increase(100f);

                useGravity = true;
                StepsOrderTemplate.instance.SetStepCompleted();
                areaArrow.SetActive(false);
            }
        }
        /// <summary>
        /// When the mouse dragging on the second experiment
        /// </summary>
        public void IsDragging()
        {
            // Fills only while dragGame reports a drag in progress.
            if (dragGame.isDraging)
            {
                fillingSolotion.Increase(100f);
            }
        }
        /// <summary>
        /// Add fource to the blue ball after adding gravity
        /// </summary>
        public void AddForce()
        {
            ball.GetComponent<Rigidbody>().isKinematic = true;
            ball.GetComponent<Rigidbody>().useGravity = false;
            ball.GetComponent<Rigidbody>().AddForce(2f, 0, 0);
        }

        /// <summary>
        /// Start effect audio can show one time
        /// </summary>
        public void StartEffect()
        {
            audioSource.PlayOneShot(audioClip);
        }
        /// <summary>
        /// Deactivate the red ball after drag ends
        /// </summary>
        public void ActivateSphere()
        {
            // Only the red ball's collider is turned off; its GameObject stays active.
            redball.enabled = false;
        }
    }
}
