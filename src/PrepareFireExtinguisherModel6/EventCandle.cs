/*
 * Lights the candle when an object named lighterName enters its trigger. It turns off that
 * object's first tool rule, shows the flame and starts the CorotinePause. DoProceses, the callback
 * handed to that CorotinePause, hides flameLighter, turns lighter's first rule back on and
 * completes the current step.
 */
using UnityEngine;
using Template;
namespace PrepareFireExtinguisherModel6
{
    public class EventCandle : MonoBehaviour
    {
        [SerializeField] GameObject flame = default;
        [SerializeField] GameObject flameLighter = default;
        [SerializeField] GameObject lighter = default;
        [SerializeField] string lighterName = default;
        CorotinePause corotinePause;
        bool isOn;
        void Start()
        {
            corotinePause = new CorotinePause(1f, DoProceses);
            corotinePause.StartEvents();
        }
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }
        private void OnTriggerEnter(Collider other)
        {
            // isOn limits lighting to the first matching entry, so any later entry by the lighter
            // does nothing.
            if (other.name.Equals(lighterName) && !isOn)
            {
                other.GetComponent<InterActionControl>().rulesTool[0].active = false;
                InteractionTools.instance.ActiveAll();
                isOn = true;
                flame.SetActive(true);
                corotinePause.StartCorotinePause();
                GetComponent<HighlightObject>().SetObjectActive();
            }
        }
        void DoProceses()
        {
            // EventsManager may be absent from the scene, so the switch is disabled only when an
            // instance exists.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            flameLighter.SetActive(false);
            lighter.GetComponent<InterActionControl>().rulesTool[0].active = true;
            StepsOrderTemplate.instance.SetStepCompleted();
        }
    }
}
