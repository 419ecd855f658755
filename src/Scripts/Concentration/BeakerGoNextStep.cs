using UnityEngine;
using UnityEngine.Events;

namespace Concentration
{
    /// <summary>
    /// Completes the current step once every beaker in an array has reached its state. GoNext
    /// checks fill and StirRodStep checks mixing.
    /// </summary>
    public class BeakerGoNextStep : MonoBehaviour
    {
        /// <summary>
        /// Only the first instance to wake is stored. Later copies leave it unchanged.
        /// </summary>
        public static BeakerGoNextStep instance;
        public Checker[] beakers;
        public SpatulaStep[] beaker;
        public UnityEvent onComplete;
        

        private void Awake() {
            if(instance == null){
                instance = this;
            }
        }

        public void GoNext()
        {//here is to check if all beakers is filled to open the new step 
            int numFill=0; // Number of liquid
            for (int i = 0; i < beakers.Length; i++)
            {
                if(beakers[i].IsWaterFill)//if all liquids is filled
                    numFill++;
            }
            // With an empty beakers array both counts are 0, so the step completes at once.
            if (numFill==beakers.Length)// if all liquids are filled. 
            {
                // onComplete runs before the step manager advances, so listeners still see the old
                // step.
                onComplete.Invoke();
                StepsOrderManager.instance.SetStepCompleted();
            }
        }

        public void StirRodStep(){
            //here is to check if all beakers is mixed to open the new step 
            int numMix=0;// Number of mixed liquids 
            for (int i = 0; i < beaker.Length; i++)
            {
                if(beaker[i].isComplete)//to check if the liquid is mixed 
                  numMix++;
            }
            if (numMix==beaker.Length)//if all liquids are mixed  
            {
               StepsOrderManager.instance.SetStepCompleted();
            }
        }
    }
}
