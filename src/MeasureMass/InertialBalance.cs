/*
 * Drives the inertial balance's Animator from mouse input, gated by the instruction step index.
 * Dragging during steps 4, 10 or 16 sets the idle state, plays the idle clip and completes the
 * step. Releasing during steps 5, 11 or 17 plays the balance clip at a speed chosen by type,
 * invokes onClick and completes the step. Mass writes type before these steps, and MassTimer
 * clears the isClicked parameter later through the static instance.
 */
namespace MeasureMass
{
    using Template;
    
    using UnityEngine;
    using UnityEngine.Events;
    
    public class InertialBalance : MonoBehaviour
    {
        
        /// <summary>
        /// Set to the last InertialBalance that ran Awake; MassTimer reaches animat through it.
        /// </summary>
        public static InertialBalance instance;
        
        public Animator animat;
        
        /// <summary>
        /// Written by Mass.MassMovement when a mass lands on the balance; read in OnMouseUp to pick
        /// the playback speed.
        /// </summary>
        public massType type;
        
        public UnityEvent onClick;
        
        [Header("Strings")]
        private const string IdelState = "IdelState";
        
        private const string IdelAnimation = "IdelAnimation";
        
        private const string BalanceAnimation = "BalanceAnimation";
        
        private const string isClicked = "isClicked";
        
        private void Awake()
        {
            instance = this;
            this.animat = this.GetComponent<Animator>();
        }
        
        private void OnMouseDrag()
        {
            if (((ListInstructionsManager.instance.currentIndex == 4) 
                        || ((ListInstructionsManager.instance.currentIndex == 10) 
                        || (ListInstructionsManager.instance.currentIndex == 16))))
            {
                this.animat.SetBool(InertialBalance.IdelState, true);
                this.animat.Play(InertialBalance.IdelAnimation);
                StepsOrderManager.instance.SetStepCompleted();
                XAPISender.instance.SendLRSEvent("Inertial balance clicked");
            }
        }
        
        private void OnMouseUp()
        {
            if (((ListInstructionsManager.instance.currentIndex == 5) 
                        || ((ListInstructionsManager.instance.currentIndex == 11) 
                        || (ListInstructionsManager.instance.currentIndex == 17))))
            {
                // Mass1 plays at speed 1, Mass2 at 0.9 and Mass3 at 0.8, so one pass of the same
                // clip takes about 1.11x and 1.25x as long (1/0.9, 1/0.8). Any other type does
                // nothing.
                switch (this.type)
                {
                    case massType.Mass1:
                        this.animat.speed = 1f;
                        AnimationState();
                        break;
                    case massType.Mass2:
                        this.animat.speed = 0.9f;
                        AnimationState();
                        break;
                    case massType.Mass3:
                        this.animat.speed = 0.8f;
                        AnimationState();
                        break;
                }
            }
        }
        
        /// <summary>
        /// Shared by the three mass cases: it clears IdelState and sets isClicked before playing
        /// the clip, then fires onClick and completes the step.
        /// </summary>
        private void AnimationState()
        {
            this.animat.SetBool(InertialBalance.IdelState, false);
            this.animat.SetBool(InertialBalance.isClicked, true);
            this.animat.Play(InertialBalance.BalanceAnimation);
            this.onClick.Invoke();
            StepsOrderManager.instance.SetStepCompleted();
        }
    }
}
