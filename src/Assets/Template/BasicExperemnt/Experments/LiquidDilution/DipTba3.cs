/*
 * Animates an object being dipped when it touches a trigger collider named reffName. On that
 * contact it locks dragging on itself and its paired DipTba3, then Update moves it from a start
 * reference point to an end one and back. On return it restores dragging, and once both paired
 * objects have dipped it completes the current step.
 */
using UnityEngine;

namespace SodiumReaction
{
    public class DipTba3 : MonoBehaviour
    {
        [HideInInspector]
        public bool diped;
        public bool dip;
        [SerializeField] Transform startReff;
        [SerializeField] Transform endReff;
        [SerializeField] string reffName;
        [SerializeField] DipTba3 other2dip;
        [SerializeField] EventStepType eventStepType;
        Vector3 startPos;
        Vector3 endPos;
        float t = 0;
        private int reverse = 1;
        private void Start()
        {
            // Positions are read once at Start, so moving the reference transforms later has no
            // effect.
            startPos = startReff.position;
            endPos = endReff.position;
        }
        private void OnTriggerEnter(Collider other)
        {
            if (Template.EventsManager.instance)
            {
                // RemovePicked runs on every trigger entry, even when the name does not match.
                Template.EventsManager.instance.RemovePicked();
            }
            if (other.name.Equals(reffName))
            {
                if (Template.EventsManager.instance)
                {
                    Template.EventsManager.instance.DisableSwitchStepsOrder();
                }
                dip = true;
                // Disabling the collider stops later contacts from restarting the dip.
                GetComponent<Collider>().enabled = false;
                other2dip.GetComponent<Template.DragGameObject>().blockDrag = true;

                transform.rotation = Quaternion.Euler(90, 0, 0);
                GetComponent<Template.DragGameObject>().blockDrag = true;
                GetComponent<Template.RepostionObject>().enabled = false;
                GetComponent<Template.ClampDragObjects>().enabled = false;
            }
        }

        private void Update()
        {
            if (!dip) return;
            // t rises past 1, then reverse flips its direction until it drops below 0; at 60 fps t
            // changes by about 0.0167 per frame, so each leg takes about one second.
            t += reverse * Time.deltaTime;
            // Vector3.Lerp clamps t, so any overshoot holds the object at the endpoint.
            transform.position = Vector3.Lerp(startPos, endPos, t);
            if (t > 1)
            {
                reverse = -1;
                GetComponentInChildren<ColorChange>().change = true;
            }
            else if (t < 0)
            {
                
                GetComponent<Template.RepostionObject>().enabled = true;
                transform.rotation = Quaternion.Euler(0, -180, 0);
                dip = false;
                t = 0;
                reverse = 1;
                other2dip.GetComponent<Template.DragGameObject>().blockDrag = false;
                GetComponent<Template.ClampDragObjects>().enabled = false;
                diped = true;
                // The step completes only on whichever of the pair finishes second.
                if (other2dip.diped)
                {
                    Template.StepsOrderTemplate.instance.SetStepCompleted();
                    EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();

                    if (Template.EventsManager.instance)
                    {
                        Template.EventsManager.instance.EnableSwitchStepsOrder();
                    }
                }
            }
        }
    }
}
