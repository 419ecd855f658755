/*
 * Starts the particle effect once the Timer object's countdown is running with 120 s or less left;
 * for example, a 300 s timer starts it after 180 s.
 */
using TMPro;
using Template;
using UnityEngine;


namespace ReactionOfMetalsWithWater
{
    public class Tube1Reaction : MonoBehaviour
    {

        public GameObject Timer;

        private Template.Timer timer;

        public ParticleSystem particle;

        void Start()
        {
            timer = Timer.GetComponent<Template.Timer>();
        }
        private void LateUpdate()
        {
            checkTimer();
        }


        public void checkTimer()
        {
            if(timer.timerIsRunning)
            {
                if (timer.timeRemaining <= 120f)
                {
                    // The isPlaying check stops the effect from restarting every frame.
                    if (!particle.isPlaying)
                        particle.Play(particle);
                }
            }
        }
    }
}
