/*
 * Raises a liquid blend shape toward a target weight and then plays this object's animator
 * sequence while the camera is focused. Start reads the blend shape weight as both the current
 * value and the target. Each IncreaseFill call adds to the target and turns on the per-frame rise
 * in Update, which stops once the current weight reaches the target. The static instance points to
 * whichever Pip ran Start last. An object named "EyeDropper" leaving this trigger disables the pip
 * object's collider and sets completed.
 */
using DG.Tweening;
using EvvitiaTemplate;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace DetectingFats
{

    [System.Serializable]
    public class Pip : MonoBehaviour
    {
        public static Pip instance;

        [Header("Inspector Values")]
        public SkinnedMeshRenderer fillSolotion;  // تعبئة السائل
        private float ammountFill;       // لارتفاع الذي سنصل إليه

        /// <summary>
        /// Target weight for Update. It starts at the weight read in Start and grows by every
        /// IncreaseFill amount.
        /// </summary>
        private float fullAmmountFill; // القيمة الكلية في الانبوبة
        public int index;             // الرقم الموجود في BlandShape
        public int blandIndex;

        private float currentFill; // القيمة الحالية

        // private
        private bool shouldIncrease;


        public Animator pipAnim;
        public string animName;
        public string boolName;
        public float posToMove;

        public bool isPip3;
        public bool isPip2;
        public bool completed;
        public float fillingSpeed = 5f;

        public Beaker afterReactionBlend;
        public GameObject obj;
        public GameObject pip;
        // Start is called before the first frame update

        private void Start()
        {


            instance = this;
            // كمية التعبئة الكاملة
            fullAmmountFill = fillSolotion.GetBlendShapeWeight(blandIndex);
            currentFill = fillSolotion.GetBlendShapeWeight(blandIndex);
            // Replaces any inspector value with the Animator on this same object.
            pipAnim = GetComponent<Animator>();
            // Replaces any inspector value with the Beaker on this same object. PlayAfter calls
            // Fill on it for pip2 and pip3.
            afterReactionBlend = GetComponent<Beaker>();
        }

        // Update is called once per frame
        void Update()
        {
            // تعبئة السائل في الأنبوبة
            if (shouldIncrease)
            {
                currentFill += fillingSpeed * Time.deltaTime;

                fillSolotion.SetBlendShapeWeight(blandIndex, currentFill);
                // The weight is not clamped, so the last frame can pass the target by up to one
                // frame's step. For example, at speed 5 a rise from 20 to a target of 30 takes
                // about 2 seconds.
                if (currentFill >= fullAmmountFill)
                {
                    shouldIncrease = false;
                }
                
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if(other.gameObject.name == "EyeDropper")
            {
                pip.GetComponent<Collider>().enabled = false;
                completed = true;
               
            }
           
        }

       public void IncreaseFill(float ammount)
        {
            shouldIncrease = true;
            fullAmmountFill += ammount;
            ammountFill += ammount;
            if (isPip3)
            {
                // Each call lifts obj by 0.005 local units, so three calls raise it by 0.015.
                obj.transform.localPosition = new Vector3(obj.transform.localPosition.x , obj.transform.localPosition.y + 0.005f, obj.transform.localPosition.z);
            }
            StartCoroutine(PlayAfter());
        }
        /// <summary>
        /// Timings from the call: at 1 s the animation starts and the camera focuses, at 2.5 s Fill
        /// runs for pip2 or pip3, and at 5 s the bool resets and the focus is released. Overlapping
        /// calls run separate coroutines.
        /// </summary>
        IEnumerator PlayAfter()
        {
        
            yield return new WaitForSeconds(1);
            pipAnim.SetBool(boolName, true);
            pipAnim.Play(animName);
            FPSManager.instance.SetFocusCameraOn();
            yield return new WaitForSeconds(1.5f);
            if(isPip2 ||isPip3)
            {
                afterReactionBlend.Fill();
            }
            yield return new WaitForSeconds(2.5f);
            pipAnim.SetBool(boolName, false);
            FPSManager.instance.SetFocusCameraOff();


        }







    }
}
