/*
 * Steps a melting and boiling experiment by watching the thermometer's displayed text. Reaching
 * "-5.00" completes the first step and arms the rest. At "0.00" the ice animators start; if the
 * burner was just lit, they are set to speed1 and the water fill rises, and a pausable wait then
 * sets the target to temp2. "6.00" turns the burner off and completes the second step. "66.00"
 * shows boiling and, after a fresh burner start, targets temp4; "95.00" shows steam and "100.00"
 * completes the last step. OnFiring targets temp3 at "6.00" and temp1 otherwise.
 */
using Template;
using UnityEngine;

namespace StateOfMatter_DORDEREN_20
{
    /// <summary>
    /// Holds an animator with two speed values, of which only speed1 is read here.
    /// </summary>
    [System.Serializable]
    public class AnimatorValues
    {
        public Animator animator;
        public float speed1;
        public float speed2;
    }

    public class ThermoChangeValue : MonoBehaviour
    {

        public AnimatorValues[] animatorValues;
        public Thermometer thermometer;
        public ObjectTemperature objectTemperature;
        public float temp1;
        public float temp2;
        public float temp3;
        public float temp4;
        public float timeToWait;
        public BunsenBurner bunsenBurner;
        public Button3D button3D;
        public FillingSolotion fillingSolotion;
        public float fillingSpeed, fillingAmount, iceSpeed;
        /// <summary>
        /// Set by OnFiring and used up by the first threshold that checks it, at "0.00" or "66.00".
        /// </summary>
        bool isFiring;
        /// <summary>
        /// One-shot guards, so each guarded threshold acts only once even though LateUpdate sees
        /// the same text on many frames.
        /// </summary>
        bool isPlayAnimation, isNext, isEndMelt, isEndBoil, isEndStep;
        /// <summary>
        /// Step numbers for the cold, melted and boiled stages, in that order. At least three
        /// entries are needed.
        /// </summary>
        public int[] stepIndex;
        public GameObject waterBoil,waterSteam, waterBlend;
        private CorotinePause corotinePause;

        private void Start()
        {
            corotinePause = new CorotinePause(timeToWait, NewDegree);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();           
        }

        // Update is called once per frame
        void LateUpdate()
        {
            // These are exact string matches, so the text must read "-5.00" and not "-5" or
            // "-5.0".
            if (thermometer.tempText.text.Equals("-5.00") && !isNext)
            {
                isNext = true;
                StepsOrderManager.instance.SetStepCompleted(stepIndex[0]);
               
            }
            if (isNext)
            {
                // Runs on every frame the text reads "0.00", but the animators are enabled only
                // once.
                if (thermometer.tempText.text.Equals("0.00"))
                {
                    if (!isPlayAnimation)
                    {
                        isPlayAnimation = true;
                        foreach (AnimatorValues item in animatorValues)
                        {
                            item.animator.enabled = true;
                        }
                    }
                    if(isFiring)
                    {
                        isFiring = false;
                        IceOnFiring();
                        fillingSolotion.Increase(fillingAmount);
                       
                    }
                    // Called again on every frame that the text reads "0.00".
                    corotinePause.StartCorotinePause();

                }
                if (thermometer.tempText.text.Equals("6.00") && !isEndMelt)
                {
                    isEndMelt = true;
                    button3D.isClicked = false;
                    bunsenBurner.SwitchGaz();
                    StepsOrderManager.instance.SetStepCompleted(stepIndex[1]);
                    
                }
                // Unlike the other thresholds, this one has no guard, so WaterBoiling runs on
                // every frame at "66.00".
                if (thermometer.tempText.text.Equals("66.00"))
                {
                    WaterBoiling();
                    if (isFiring)
                    {
                        isFiring = false;
                        // Each target change first records the current temperature as the
                        // thermometer's starting point, then sets the new target on both objects.
                        thermometer.initTemp = objectTemperature.cuurentTemp;
                        objectTemperature.cuurentTemp = temp4;
                        thermometer.currentTemp = objectTemperature.cuurentTemp;

                    }
                }
                if (thermometer.tempText.text.Equals("95.00") && !isEndBoil)
                {
                    WaterSteam();
                    isEndBoil = true;
                }
                if(thermometer.tempText.text.Equals("100.00") && !isEndStep)
                {
                   
                    StepsOrderManager.instance.SetStepCompleted(stepIndex[2]);
                    isEndStep = true;
                }
            }
        }

        public void OnFiring()
        {
            isFiring = true;
            // Lighting the burner at "6.00", after melting, heads toward temp3. At any other
            // reading it heads toward temp1.
            if (thermometer.tempText.text.Equals("6.00"))
            {
                thermometer.initTemp = objectTemperature.cuurentTemp;
                objectTemperature.cuurentTemp = temp3;
                thermometer.currentTemp = objectTemperature.cuurentTemp;
            }
            else
            {
                thermometer.initTemp = objectTemperature.cuurentTemp;
                objectTemperature.cuurentTemp = temp1;
                thermometer.currentTemp = objectTemperature.cuurentTemp;
            }

        }

        void IceOnFiring()
        {
            for (int i = 0; i < animatorValues.Length; i++)
            {
                animatorValues[i].animator.speed = animatorValues[i].speed1;
            }
        }

        void WaterBoiling()
        {
            waterBoil.SetActive(true);
            waterBlend.SetActive(false);
        }
        void WaterSteam()
        {
            waterSteam.SetActive(true);
        }

        /// <summary>
        /// Runs when the wait started at "0.00" ends, moving the target to temp2.
        /// </summary>
        void NewDegree()
        {
            thermometer.initTemp = objectTemperature.cuurentTemp;
            objectTemperature.cuurentTemp = temp2;
            thermometer.currentTemp = objectTemperature.cuurentTemp;
        }
    }
}
