/*
 * Starts the spoon mixing when it enters the object named objectName on step 11, provided the
 * Checker on the spoon has FilterPaperComplete set. The spoon is locked in place while the mix
 * animation plays, and four seconds in, the salt is decreased. When the animation calls EndMix,
 * the spoon is freed, the salt is hidden and step 11 is completed.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using UnityEngine;
namespace Electrical_conductivity
{
    public class SpoonEvent : MonoBehaviour
    {
        public string objectName;
        public FillingSolotion salt;
        DragGameObject dragGame;
        RepostionObject repostion;
        RotateWhenDrag whenDrag;
        SpatulaMixAnmation spatulaMix;
        Checker check;
        /// <summary>
        /// All five components must be on the spoon, since OnTriggerEnter and EndMix use them
        /// without checks.
        /// </summary>
        void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            whenDrag = GetComponent<RotateWhenDrag>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
            check = GetComponent<Checker>();
        }
        private void OnTriggerEnter(Collider other)
        {

            if (ListInstructionsManager.instance.currentIndex == 11)
            {
                if (other.gameObject.name == objectName)
                {
                    if(check.FilterPaperComplete)
                    {
                        dragGame.blockDrag = true;
                        // The collider stays off after EndMix, so the mix can start only once.
                        GetComponent<Collider>().enabled = false;
                        repostion.activeRepostion = false;
                        whenDrag.enabled = false;
                        spatulaMix.PlayMixAnimation(EndMix);
                        StartCoroutine(WaitToScale());
                    }
                    
                }
            }
        }
        IEnumerator WaitToScale()
        {
            yield return new WaitForSeconds(4);
            // Runs on its own four-second timer, independent of when the animation reaches EndMix.
            salt.Decrease((float)0);
        }
        void EndMix()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            whenDrag.enabled = true;
            salt.gameObject.SetActive(false);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
            StepsOrderTemplate.instance.SetStepCompleted(11);
        }
    }
}
