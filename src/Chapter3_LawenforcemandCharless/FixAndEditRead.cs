/*
 * Accepts one weight object into a holder trigger. When the named object enters and no weight is
 * held, the weight value becomes the move duration and the reading. The object is parented at the
 * holder's origin with dragging locked, step 4 is marked done, and the pump collider is enabled
 * while the holder's own collider is disabled. ResetWaight returns the weight to wParent and
 * re-enables the holder half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace MovOnAir
{
    public class FixAndEditRead : MonoBehaviour
    {
        public Transform wParent;

        public string TrigName;
        public UpdateRead ur;
        public MoveEqu mov;
        public Collider timer;
        /*this to enable pump*/
        public Collider pump;
        Collider w;
        bool haveW = false;
        void OnTriggerEnter(Collider other)
        {
            if(other.name.Equals(TrigName) && !haveW)
            {
                // The same weight value sets both how long MoveEqu animates and the displayed
                // reading.
                mov.duration = other.GetComponent<Weight>().GetWeight();
                float d = other.GetComponent<Weight>().GetWeight();
                var g = other.GetComponent<GenerateQuizAnswer>();
                if (g != null) //if the object do not have quiz
                    g.Generate(3.4292f);
                ur.newRead = d;
                other.GetComponent<RepostionObject>().enabled = false;
                other.GetComponent<DragGameObject>().blockDrag = true;
                other.transform.SetParent(transform);
                other.transform.localPosition = Vector3.zero;
                haveW = true;
                StepsOrderManager.instance.SetStepCompleted(4);
                other.GetComponent<Used>().used = true;
                pump.enabled = true;
                // Disabling its own collider stops further triggers until Wait re-enables it.
                GetComponent<Collider>().enabled = false;
                w = other;
            }
        }

        public void ResetWaight()
        {
            haveW = false;
            w.transform.SetParent(wParent);
            w.GetComponent<RepostionObject>().enabled = true;
            StartCoroutine(Wait());
        }

        IEnumerator Wait()
        {
            yield return new WaitForSeconds(.5f);
            GetComponent<Collider>().enabled = true;

        }
    }
}
