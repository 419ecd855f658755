/*
 * Completes the heating step after the burner has been lit. Start creates a CorotinePause that has
 * StartCoroutine(NextStep) as its callback and waitTimeNextStep as its wait, and binds it to the
 * burner's onFire. Ignition starts the contents shrinking and starts the pause. NextStep completes
 * the step and turns the burner off. Touching the object named otherName removes the clamping
 * components.
 */
using DG.Tweening;
using System.Collections;
using Template;
using UnityEngine;

namespace FactorsAffectingSolubilitySolidsInWater35
{
    public class EventInBunsen : MonoBehaviour
    {
        [SerializeField] string otherName;
        [SerializeField] GameObject soulInBeaker;
        [SerializeField] BunsenBurner bunsenBurner;
        [SerializeField] float waitTimeDecreaseSalt;
        [SerializeField] float waitTimeNextStep;
        CorotinePause corotinePause;

        ClampDragObjects clampDragObjects;
        RepostionObject repostionObject;
        InputClamp inputClamp;

        private void Start()
        {
			corotinePause = new CorotinePause(waitTimeNextStep, ()=>{
				StartCoroutine(NextStep());
			});
			// StartEvents here and OnDestroyEvents in OnDestroy form a pair around this object's
			// lifetime.
			corotinePause.StartEvents();
            
            bunsenBurner.onFire.AddListener(() =>
            {
				// After waitTimeDecreaseSalt seconds the contents shrink to zero over 5s.
				soulInBeaker.transform.DOScale(Vector3.zero, 5).SetDelay(waitTimeDecreaseSalt);
                corotinePause.StartCorotinePause();
			});
        }

        private void OnDestroy()
        {
			corotinePause.OnDestroyEvents();
		}

        void Awake()
        {
            clampDragObjects = GetComponent<ClampDragObjects>();
            repostionObject = GetComponent<RepostionObject>();
            inputClamp = GetComponent<InputClamp>();

        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName))
            {

                // Destroying the clamp components is permanent for the rest of this object's life.
                Destroy(clampDragObjects);
                Destroy(inputClamp);

                MessageRobot.instance.ShowTextMessageWith("ErrorGazButtonMessage", false, 0.2f);

            }

        }
        IEnumerator NextStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
            // Clearing isClicked first makes SwitchGaz take its gas-off branch: offFire fires,
            // audio stops, the flame hides and the key moves back.
            bunsenBurner.gazButton.isClicked = false;
            bunsenBurner.SwitchGaz();
            bunsenBurner.isFiring = false;
            // Reapplies the player's SFX mute setting after the burner audio stopped.
            bunsenBurner.StopSound();

            yield return new WaitForSeconds(2);
   
            // Repositioning is turned back on 2 seconds after the step completes.
            repostionObject.enabled = true;

        }
    }
}
