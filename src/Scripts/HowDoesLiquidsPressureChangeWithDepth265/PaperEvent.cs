/*
 * Releases water jets from a bottle once this object is released with the mouse at the matching
 * instruction index. The release starts every jet in rules, empties waterManager, adds
 * increasewaterInBox to the box and focuses the camera. Each unpaused frame, Update stops any jet
 * whose waterLow is above the bottle's fill and slows the others by how far the fill stands above
 * their threshold. When no jet is still playing, the sound stops, the camera focus is released and
 * the step completes once.
 */
using UnityEngine;
using Template;
using Liquid;

namespace HowDoesLiquidsPressureChangeWithDepth265
{
    /// <summary>
    /// One jet: its particle system, the fill level below which it stops, and its z velocity
    /// recorded when pouring starts.
    /// </summary>
    [System.Serializable]
    public class RulesWater{
        public ParticleSystem water;
        public float waterLow;
        public float currentVelocity;
    }
    public class PaperEvent : MonoBehaviour
    {
        public LiquidContainer waterInBottle;
        public LiquidManager waterManager;
        public LiquidManager waterInBox;
        public AudioSource removeSound, waterSound;
        public float increasewaterInBox;
        public RulesWater[] rules;
        public int stepIndex;
        
        private RotateToEmpty rotateToEmpty;
        
        bool isStarted, isEnd;

        private void Start() {
            rotateToEmpty = GetComponent<RotateToEmpty>();    
        }

        private void Update()
        {
            // Pausing freezes both the jet updates and the completion check.
            if (PauseManager.instance.isPaused) return;
           
            if(isStarted && !isEnd){
                bool end = true;
                foreach (var item in rules)
                {
                    if (item.waterLow > waterInBottle.fillAmountPercent)
                    {
                        item.water.Stop();
                    }
                    else
                    {
                        // Speed ratio is the fill above the threshold over the room above it: a
                        // fill of 0.6 with waterLow 0.2 gives 0.4 / 0.8 = 0.5. Values of 0.1 or
                        // less, or 1, keep the previous multiplier.
                        float value = (waterInBottle.fillAmountPercent - item.waterLow) / (1f - item.waterLow);
                        if (value < 1 && value > 0.1f)
                        {
                            ParticleSystem.VelocityOverLifetimeModule velocityOverLifetimeModule = item.water.velocityOverLifetime;
                            velocityOverLifetimeModule.speedModifierMultiplier = value;
                        }   
                    }
                    // end stays true only once every jet has been stopped, so the jet with the
                    // lowest waterLow decides when the step ends.
                    if(item.water.isPlaying)
                    {
                        end=false;
                    } 
                }
                if(end)
                {
                    isEnd = true;
                    waterSound.Stop();
                    FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>().FocusOff();
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
            }

        }

        private void OnMouseUp() {
            // isStarted makes this run once; releases at other indices are ignored.
            if(ListInstructionsManager.instance.currentIndex == stepIndex && !isStarted){
                isStarted = true;
                removeSound.Play();
                waterSound.Play();
                rotateToEmpty.StopEmpty();
                waterManager.Decrease(1f);
                waterInBox.Increase(increasewaterInBox);
                FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>().FocusOn();

                if (EventsManager.instance)
                {
                  EventsManager.instance.DisableSwitchStepsOrder();  
                }
                
                foreach (var item in rules)
                {
                    item.water.Play();
                    item.currentVelocity = item.water.velocityOverLifetime.z.constant;
                }
                
            }
        }
    }
}
