/*
 * Fills this container while it is held over the object named otherName and the 3D button is on.
 * OnTriggerStay raises the fill by speedWater per second and shows one robot message once the fill
 * passes minValueWater. Near the top it also shortens the falling-water particle lifetime. On
 * reaching maxValueWater the fill marks itself done, releases the drag, turns its box collider
 * into a trigger and blocks further dragging. The step completes only when the button is switched
 * off after that, through the offEvent listener added in Start.
 */
using UnityEngine;
using Liquid;
using Template;

namespace HowDoesLiquidsPressureChangeWithDepth265{
    public class FillWater : MonoBehaviour
    {
        public string otherName;
        public string robotMessageKey;
        public string robotMessageKeyClose;
        public ParticleSystem dropedWater;
        public float maxValueWater;
        public float minValueWater;
        public float speedWater;
        public float lifeTimeWaterDrop;
        public float minLifeTimeDropedWater;
        public float maxValueWaterToStartDecreaseWater;
        [Space]
        public Button3DV1 button3DV1;
        public int stepIndex;
        
        private ParticleSystem.MainModule mainWaterDrop; 
        private LiquidContainer liquidContainer;
        private float currentValueWater;
        private bool isDone,  upove;
        private float startLifetimeMultiplier;

        void Start()
        {
            mainWaterDrop = dropedWater.main;
            // The lifetime captured here is restored on every trigger exit.
            startLifetimeMultiplier = dropedWater.main.startLifetimeMultiplier;
            button3DV1.offEvent.AddListener(CheckEndStep);
            
            liquidContainer = GetComponent<LiquidContainer>();
            // The fill counts up from whatever level the container holds at Start, so a container
            // that starts partly full needs less time to finish.
            currentValueWater = liquidContainer.fillAmountPercent;
        }
        private void OnTriggerEnter(Collider other)
        {
            
            if (other.name.Equals(otherName) && !isDone && button3DV1.isOn)
            {
                // Entering switches the drops to the pouring lifetime and replaces the button's
                // sound with this object's pouring sound.
                mainWaterDrop.startLifetimeMultiplier = lifeTimeWaterDrop;
                GetComponent<AudioSource>().Play();
                button3DV1.GetComponent<AudioSource>().Stop();
            }
        }

        private void OnTriggerStay(Collider other)
        {
            if (other.name.Equals(otherName) && !isDone  && button3DV1.isOn)
            {
                if(currentValueWater < maxValueWater){
                    if (currentValueWater > minValueWater && !upove)
                    {
                        upove = true;
                        MessageRobot.instance.ShowTextMessageWith(robotMessageKey, false, 3f);
                    }
                    currentValueWater = currentValueWater + (Time.deltaTime * speedWater);
                    liquidContainer.fillAmountPercent = currentValueWater;
                    if (currentValueWater > maxValueWaterToStartDecreaseWater)
                    {
                        // The ratio shrinks as the fill nears the maximum, so the drops get
                        // shorter. With max 0.9 and lifetime 2, a fill of 0.8 gives 0.1 / 0.2 × 2
                        // = 1 and a fill of 0.85 gives about 0.67. The result is clamped between
                        // minLifeTimeDropedWater and lifeTimeWaterDrop.
                        mainWaterDrop.startLifetimeMultiplier = Mathf.Clamp((maxValueWater - currentValueWater) / (1 - currentValueWater) * lifeTimeWaterDrop, minLifeTimeDropedWater, lifeTimeWaterDrop );
                    }
                }else{
                  isDone = true;
                  GetComponent<DragGameObject>().OnMouseUp();
                  GetComponent<BoxCollider>().isTrigger = true;
                  GetComponent<DragGameObject>().blockDrag = true;
                  GetComponent<EditColliderWhenDrag>().active = false;
                }
            }
        }

        private void OnTriggerExit(Collider other)
        {
            GetComponent<AudioSource>().Stop();
            if (button3DV1.isOn)
            {
                button3DV1.GetComponent<AudioSource>().Play();
            }
             // This runs for any collider that leaves, not only the one named otherName.
             mainWaterDrop.startLifetimeMultiplier = startLifetimeMultiplier;

        }

        private void OnMouseUp()
        {
            if (isDone && button3DV1.isOn)
            {
                MessageRobot.instance.ShowTextMessageWith(robotMessageKeyClose, false, 3f);
            }
        }

        /// <summary>
        /// Linked to the button's off event. Turning the button off before the fill is done
        /// completes nothing.
        /// </summary>
        void CheckEndStep()
        {
            if (isDone)
            {
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }
        
    }
}
