/*
 * OnStartFill pours HCl into the conical flask in one call. It plays clip 4, shows the pour
 * effect, increases liguidFill by 50 and flask by 0.1, completes step 5, raises onComplete and
 * reports the event.
 */
using UnityEngine;
using Template;
using Liquid;
using UnityEngine.Events;

namespace Acid_and_base_neutralization
{
    public class Flask : MonoBehaviour
    {
        [SerializeField] FillingSolotion flaskFill;
        [SerializeField] LiquidManager flask;
        [SerializeField] GameObject liqudEffect;

        [SerializeField] FillingSolotion liguidFill;

        public Color color;

        public UnityEvent onComplete;

        public void OnStartFill()
        {
            SoundSceneManager.instance.PlayClip(4);
            liqudEffect.SetActive(true);
            liguidFill.Increase(50);
            flask.Increase(0.1f);
            StepsOrderManager.instance.SetStepCompleted(5);
            onComplete.Invoke();
            XAPISender.instance.SendLRSEvent("Empty HCl in conical flask", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }

    }

}
