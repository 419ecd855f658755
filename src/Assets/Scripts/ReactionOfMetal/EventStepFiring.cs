/*
 * Drives the heating step: three CorotinePause timers run End, PlayExplosion and StopBunsen.
 * Placing the beaker and the burner's onFire both lead to NextStep, which goes ahead only when the
 * beaker is on top and the flame is lit, so either order works. On the explosionIndex step,
 * soulBefore tints and the explosion plays; on other steps the wait is shortened. End completes
 * the step and lets the dragged objects reposition, and StopBunsen turns the gas off.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ReactionOfMetal
{
    public class EventStepFiring : MonoBehaviour
    {
        public string messsageKey = "ErrorGazButtonMessage";
        public int explosionIndex;
        public float timeToNextStep;
        public float timeToActiveExplosion;
        public float timeToStopBunsenAfterExplosion;
        public Color colorInFire;
        public Color colorAfterFire;
        public GameObject soulBefore;
        public GameObject soulAfter;
        public ParticleSystem explosion;
        public ParticleSystem explosionFire;
        public FixObjectV1[] fixObject;
        public GameObject[] ActiveDarg;
        public GameObject[] InActiveObjects;
        bool isOnTop;
        CorotinePause corotinePause;
        CorotinePause corotinePause1;
        CorotinePause corotinePause2;
        void Start()
        {
            corotinePause = new CorotinePause(timeToNextStep,new CorotinePause.VoidCallback(End));
            corotinePause1 = new CorotinePause(timeToActiveExplosion,new CorotinePause.VoidCallback(PlayExplosion));
            // This delay is fixed here from both times, and NextStep does not halve it.
            corotinePause2 = new CorotinePause(timeToActiveExplosion + timeToStopBunsenAfterExplosion, new CorotinePause.VoidCallback(StopBunsen));
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
            corotinePause2.StartEvents();
            // Done in Start rather than Awake so that BunsenBurner.instance, which is set in the
            // burner's Awake, already exists.
            BunsenBurner.instance.onFire.AddListener(NextStep);
            foreach (var item in fixObject)
            {
                item.fixObjectData[0].fixEvent.AddListener(HandleBeaker);
            }
        }
        void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
            corotinePause2.OnDestroyEvents();
        }

        private void HandleBeaker()
        {
            isOnTop = true;
            if (BunsenBurner.instance.isFiring)
            {
                NextStep();
            }
            else
            {
                // If the beaker is placed while the burner is off, only a message shows; the
                // burner's onFire continues later through NextStep.
                MessageRobot.instance.ShowTextMessageWithSizeEXPType(messsageKey, false, 4f, MessageSize.Samll, ExpiremntType.Instruction);
            }
        }
        private void NextStep()
        {
            if (isOnTop)
            {
                if (ListInstructionsManager.instance.currentIndex == explosionIndex)
                {
                    soulBefore.GetComponent<MeshRenderer>().material.DOColor(colorInFire, timeToActiveExplosion);
                    corotinePause1.StartCorotinePause();
                }
                else
                {
                    // The halving repeats on every such call; for example, a timeToNextStep of 10
                    // becomes 5, then 2.5.
                    corotinePause.time /= 2;
                    corotinePause1.time /= 2;
                }
                corotinePause.StartCorotinePause();
                corotinePause2.StartCorotinePause();
            }
        }

        private void End()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
            // Clearing isOnTop stops a later onFire from restarting the timers until a beaker is
            // placed again.
            isOnTop = false;
            foreach (var item in InActiveObjects)
            {
                item.SetActive(false);
            }
            foreach (var item in ActiveDarg)
            {
                item.GetComponent<RepostionObject>().activeRepostion = true;
            }
        }
        private void PlayExplosion()
        {
            explosion.Play();
            explosionFire.Play();
            soulBefore.SetActive(false);
            soulAfter.SetActive(true);
            SoundSceneManager.instance.PlayClip(1);
        }

        private void StopBunsen()
        {
            explosionFire.Stop();
            // Setting isClicked to false first makes SwitchGaz take its gas-off branch.
            BunsenBurner.instance.gazButton.isClicked = false;
            BunsenBurner.instance.SwitchGaz();
            BunsenBurner.instance.isFiring = false;
            // Re-applies the sfx mute setting.
            BunsenBurner.instance.StopSound();
        }
    }
}
