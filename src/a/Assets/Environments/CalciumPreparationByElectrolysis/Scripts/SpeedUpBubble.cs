/*
 * Drives the electrolysis tube from a shared Timer. While the timer runs, the tube colour moves
 * from initColor to endColor as time passes. When the timer's endTime event fires, the particles
 * stop, the 3D button is unclicked and the light switch is updated again.
 */
using UnityEngine;
using Template;

namespace CalciumPreparationByElectrolysis_24
{
    public class SpeedUpBubble : MonoBehaviour
    {
        public Timer timer;
        public Renderer tubeMateril;
        public SwitchLight switchLight;
        public Button3D button3D;
        public Color initColor , endColor;
        public ParticleSystem particle;
        public float time;

        public float t;

        private void Start(){
            timer.endTime.AddListener(EndTimer);
        }

        private void Update(){
            if(!timer.timerIsRunning)
                return;

            // InverseLerp runs from full time down to zero, so t grows as time elapses: with time
            // 10 and 4 remaining, t is (4-10)/(0-10) = 0.6.
            t = Mathf.InverseLerp(timer.time , 0 , timer.timeRemaining);
            tubeMateril.material.color = Color.Lerp(initColor , endColor , t);
        }

    	public void Bubbling(){
    		particle.playbackSpeed = time;
    	}

        public void EndTimer(){
            particle.Stop();
            button3D.isClicked = false;
            switchLight.SwithcLightColor();
        }
    }
}
