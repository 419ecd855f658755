/*
 * Runs the evaporation sequence once the burner is lit. When AfterPlayFire finds the burner
 * firing, it sets the beaker fill to 40 and starts three chained CorotinePause delays. First the
 * steam appears, then Decrease is called with 0, and finally End shows the salt image, hides the
 * liquid and steam, turns off the flame and its sound, and completes this object's step.
 */
using UnityEngine;
using Template;
namespace Salt
{
    public class EventAfterFire : MonoBehaviour
    {
        public FillingSolotion beakerLiquid;
        public GameObject steam;
        public GameObject saltImage;
        public float timeToEnd;
        public float timeToActiveSteam;
        public float timeEvaporation;
        private StepData stepData;
        private BunsenBurner bunsenBurner;
        private bool timeIsActive;
        private CorotinePause corotinePause;
        private CorotinePause corotinePause1;
        private CorotinePause corotinePause2;
        void Awake()
        {
            stepData = GetComponent<StepData>();
            bunsenBurner = GetComponent<BunsenBurner>();
            // Built in Awake from the serialized times. The floats are passed by value, so
            // changing these fields later does not change the delays.
            corotinePause = new CorotinePause(timeToEnd, End);
            corotinePause1 = new CorotinePause(timeToActiveSteam, PlaySteam);
            corotinePause2 = new CorotinePause(timeEvaporation, RemoveSoloution);
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
            corotinePause2.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
            corotinePause2.OnDestroyEvents();
        }
        public void AfterPlayFire()
        {
            // If the burner is not firing, nothing starts and the call can be made again later.
            if(bunsenBurner.isFiring)
            {
                timeIsActive = true;
                // Both values are set to the same level before the decrease, so the liquid starts
                // full at 40.
                beakerLiquid.currentFill = 40;
                beakerLiquid.fullAmmountFill = 40;    
                corotinePause1.StartCorotinePause();
                
            }
            
            
        }
        private void PlaySteam()
        {
            steam.SetActive(true);
            corotinePause2.StartCorotinePause();
        }
        private void RemoveSoloution()
        {
            beakerLiquid.Decrease(0);
            corotinePause.StartCorotinePause();
        }
        
        private void End()
        {
            saltImage.SetActive(true);
            beakerLiquid.fillSolotion.gameObject.SetActive(false);
            steam.SetActive(false);
            bunsenBurner.fireFlame.SetActive(false);
            bunsenBurner.StopSound(true);
            StepsOrderManager.instance.SetStepCompleted(stepData.stepIndex);
        }
    }
}
