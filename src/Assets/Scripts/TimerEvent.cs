/*
 * Drives a timed experiment step and a tube-placing step through shared singletons. EnableTimer
 * shows the timer panel and starts the shared Timer once per component. ChangeThroughTime tweens
 * each liquid material toward its configured colour. EndTimer and the end of the tube coroutine
 * both post the same robot message and mark the current instruction complete. StepEvent acts only
 * while instruction index 8 is current: it unlocks dragging and repositioning on every tube, then
 * waits for the tubes to be fixed.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace Study_the_effect
{
    public class TimerEvent : MonoBehaviour
    {
        public ObjectsEffect[] objectsEffects;
        public GameObject[] tubes;
        public Timer timer;

        bool isActive;
        bool oneShot;
        public void EnableTimer()
        {
            if (!isActive)
            {
                UIReferncePanels.instance.timerPanel.SetActive(true);
                Timer.instance.StartTimer();
                isActive = true;
            }
        }

        public void ChangeThroughTime()
        {
            print("uuuuuuuuuuuuuuuuu");
            for (int i = 0; i < objectsEffects.Length; i++)
            {
                print("gggggggggggggg");
                // DOColor runs each tween over timeToChangeColor seconds, starting from the
                // material's current colour.
                objectsEffects[i].liquid.material.DOColor(objectsEffects[i].liquidColor, objectsEffects[i].timeToChangeColor);
            }
        }

        public void EndTimer()
        {
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            ListInstructionsManager.instance.SetComplete();
        }

        public void StepEvent()
        {
            if (ListInstructionsManager.instance.currentIndex == 8 && !oneShot)
            {
                for (int i = 0; i < tubes.Length; i++)
                {

                    tubes[i].GetComponent<DragGameObject>().blockDrag = false;
                    tubes[i].GetComponent<RepostionObject>().activeRepostion = true;

                }
                StartCoroutine(StepEventEight());
            }

        }

        IEnumerator StepEventEight()
        {
            int count = 0;
            yield return new WaitForSeconds(2);


            // Tubes are awaited in array order, so a tube fixed early is counted only after all
            // earlier tubes are fixed. Index 1 of fixObjectData is the entry checked.
            for (int i = 0; i < tubes.Length; i++)
            {

                yield return new WaitUntil(() =>
                {
                  return tubes[i].GetComponent<FixObjectV1>().fixObjectData[1].isFixed;
                });
                count++;
                print(count);
            }




            yield return new WaitUntil(() =>
            {
                return count == tubes.Length;
            });
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            ListInstructionsManager.instance.SetComplete();
            oneShot = true;
        }

    }
}
