/*
 * Animates a caliper's top jaw. Open snaps it to openPoint's X in 0.1 seconds, and AfterZoom
 * slides it to endPoint's X over one second. Button becomes interactable only after that slide
 * ends, and FoucsAfterFix enables the jaw's collider. ResetTools clears both one-shot flags,
 * unfixes the caliper, makes it draggable again and returns to the main camera.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Density_measurement
{


    public class CalipersEvent : MonoBehaviour
    {

        public GameObject top;
        public Button button;
        public CameraFucosOnObject onObject;
        public Transform openPoint;
        public Transform endPoint;
        /// <summary>
        /// holdFirstTime and moveTop make Open and AfterZoom one-shot until ResetTools clears them.
        /// </summary>
        public bool holdFirstTime;
        public bool moveTop;
        Vector3 init;
        RepostionObject repostion;
        DragGameObject dragGame;
        RotateWhenDrag rotate;
        FixObjectV1 fixObject;
        Collider collider;
        public Collider fixCollider;
        ObjectHight objectHight;
        Tween tween;




        // Start is called before the first frame update
        void Start()
        {
            init = top.transform.position;
            repostion = GetComponent<RepostionObject>();
            dragGame = GetComponent<DragGameObject>();
            rotate = GetComponent<RotateWhenDrag>();
            fixObject = GetComponent<FixObjectV1>();
            collider = GetComponent<Collider>();
            objectHight = GetComponent<ObjectHight>();


        }



        public void Open()
        {
            if (!holdFirstTime)
            {
                // Only X changes, so the jaw keeps its Y and Z.
                top.transform.DOMoveX(openPoint.transform.position.x, 0.1f);
                holdFirstTime = true;

            }

        }

        public void FoucsAfterFix()
        {
            top.GetComponent<Collider>().enabled = true;
        }
        public void AfterZoom()
        {
            if (!moveTop)
            {
                // The tween is kept so Wait can yield until it completes.
                tween = top.transform.DOMoveX(endPoint.transform.position.x, 1);
                moveTop = true;
                StartCoroutine(Wait());
            }

        }

        IEnumerator Wait()
        {
            yield return tween.WaitForCompletion();
            // ResetTools disables the button again.
            button.interactable = true;
        }

        public void ResetTools()
        {
            repostion.activeRepostion = true;
            dragGame.blockDrag = false;
            rotate.enabled = true;
            // Only the first fixObjectData entry is cleared, so FixObjectV1 needs at least one.
            fixObject.fixObjectData[0].isFixed = false;
            collider.enabled = true;
            fixCollider.enabled = true;
            moveTop = false;
            holdFirstTime = false;
            objectHight.enabled = true;
            button.interactable = false;


            // Uses the CameraLenseManagerV1 singleton directly.
            EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
        }
    }

}
