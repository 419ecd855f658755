/*
 * Makes an object ride the car in an inertia demonstration: while onCar is set, each
 * CarMove.OnCarMov event pushes it along +x, and OnCarHit hands it to physics with a push along
 * -x. After waitTimeReturn seconds it is frozen, re-parented, tweened back to its starting pose
 * and made draggable again. Its name then ticks a slot in the shared Counter. This can complete
 * step 4 and, once no slot is false, step 7 of the Inertia StepsOrderManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Template;
using System;

namespace Inertia
{
    public class TestObj : MonoBehaviour
    {
        public bool onCar;

        [SerializeField] private float cforce;
        [SerializeField] private float eforce;
        [SerializeField] private bool willDrop;
        bool[] done = new bool[4];
        public Counter counter;
        public float waitTimeReturn;
        Vector3 initpos;
        Vector3 initRot;
        Transform dady;
        // Start is called before the first frame update
        void Start()
        {
            CarMove.OnCarHit += ApplyForce;
            CarMove.OnCarMov += IniForce;
            // The pose and parent captured once at Start are the targets that ReturnToIni restores
            // after every hit.
            initpos = transform.position;
            initRot = transform.eulerAngles;
            dady = transform.parent;

        }

        void OnDestroy()
        {

            CarMove.OnCarHit -= ApplyForce;
            CarMove.OnCarMov -= IniForce;
        }
        void ApplyForce()
        {
            if (onCar)
            {
                GetComponent<Rigidbody>().useGravity = true;
                GetComponent<Rigidbody>().isKinematic = false;
                // A single ForceMode.Force call acts for one physics step, so the size of the push
                // depends on the fixed timestep as well as on cforce.
                GetComponent<Rigidbody>().AddForce(new Vector3(-cforce, 0, 0), ForceMode.Force);
                // Moving the object to its grandparent detaches it from its current parent, so it
                // no longer follows that transform.
                if (willDrop)
                    transform.SetParent(transform.parent.parent);
                StartCoroutine(ReturnToIni());
                // Clearing onCar makes both ApplyForce and IniForce ignore this object on later
                // events.
                onCar = false;
            }

        }

        void IniForce()
        {
            if (onCar)
            {
                GetComponent<Rigidbody>().AddForce(new Vector3(eforce, 0, 0), ForceMode.Force);
            }

        }

        IEnumerator ReturnToIni()
        {
            yield return new WaitForSeconds(waitTimeReturn);
            // Freezing all constraints keeps physics from moving or rotating the object while the
            // one-second DOTween moves run.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            transform.parent = dady;
            transform.DOMove(initpos, 1);
            transform.DORotate(initRot, 1, RotateMode.Fast);
            GetComponent<DragGameObject>().blockDrag = false;
            GetComponent<RepostionObject>().enabled = true;

            if (name.Equals(".1"))
            {

                // SetStepCompleted(int) acts only when the current step index is 4, so this call
                // does nothing at other steps.
                StepsOrderManager.instance.SetStepCompleted(4);
                counter.counter[0] = true;

            }

            else if (name.Equals(".25"))
            {

                counter.counter[1] = true;


            }


            else if (name.Equals(".5"))
            {

                counter.counter[2] = true;

            }
            else if (name.Equals("1"))
            {

                counter.counter[3] = true;

            }

            // Array.Exists finds a false slot while any remains, so step 7 is attempted only after
            // every slot is set, and it then completes only if the current index is 7.
            if (!Array.Exists<bool>(counter.counter, x => x == false))
            {
                StepsOrderManager.instance.SetStepCompleted(7);
            }


        }

    }
}
