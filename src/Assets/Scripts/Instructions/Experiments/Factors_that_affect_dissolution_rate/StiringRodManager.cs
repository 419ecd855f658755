/*
 * Runs the stirring-rod step. When the rod touches the object named tube1, it is dropped and
 * locked, the timer and its slider start, and the mix animation plays with EndMix as its callback.
 * EndMix replays the animation until Timer.instance reaches zero, then unlocks the rod, disables
 * tube2's collider, clears the spoon's fill flag and completes the step. Water color tweens are
 * chosen by step number, and each calls highlightObject.FillMaterial when it finishes.
 */
using Template;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
namespace FactorsAffectingDissolutionRate
{
    public class StiringRodManager : MonoBehaviour
    {
        public string tube1;
        public HighlightObject highlightObject;
        public GameObject timeSlider;
        public GameObject tube2;
        public SimpleSpoon sspoon;
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        RotateWhenDrag rotateWhen;

        public Color blue;
        public Color blue1;
        public Color blue2;

        public GameObject[] waterColored;
        public BoxCollider tubeCollider;
        SpatulaMixAnmation spatulaMixAnmation;

        void Start()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(tube1))
            {
                // Called directly to end any drag in progress before dragging is blocked.
                dragGameObject.OnMouseUp();
                // With the rod's collider off, further contacts cannot restart this sequence.
                GetComponent<BoxCollider>().enabled = false;
                dragGameObject.BlockDrag = true;
                repostionObject.activeRepostion = false;
                rotateWhen.enabled = false;
                timeSlider.SetActive(true);
                InteractionTools.instance.ActiveAll();
                Timer.instance.StartTimer();
                spatulaMixAnmation.PlayMixAnimation(EndMix);

                if (ListInstructionsManager.instance.currentIndex == 6)
                {
                    // Only step 6 is tinted here, over 11 seconds; steps 10, 14 and 15 are tinted
                    // through ChangeWaterColor.
                    waterColored[0].GetComponent<SkinnedMeshRenderer>().material.DOColor(blue, 11)
                  .OnComplete(() =>
                  {
                      highlightObject.FillMaterial();
                  });
                }
               
              
            }
        }

        public void EndMix()
        {
            // While time remains, the same method is passed back as the callback, so the animation
            // repeats and tubeCollider is disabled on each pass. The rest runs only once the timer
            // is at or below zero.
            if (Timer.instance.timeRemaining > 0)
            {
                spatulaMixAnmation.PlayMixAnimation(EndMix);
                tubeCollider.enabled = false;
                return;
            }
            highlightObject.enabled = true;
            dragGameObject.blockDrag = false;
            repostionObject.activeRepostion = true;
            rotateWhen.enabled = true;
            tube2.GetComponent<BoxCollider>().enabled = false;
            sspoon.isFill = false;
            StepsOrderTemplate.instance.SetStepCompleted();
       

        }

        public void SpeedUp()
        {
            // Sets the mix animation's speedRotation to a fixed 2, so calling this again changes
            // nothing.
            spatulaMixAnmation.speedRotation = 2;
        }
        public void ChangeWaterColor()
        {
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                waterColored[1].GetComponent<SkinnedMeshRenderer>().material.DOColor(blue, 8)
             .OnComplete(() =>
             {
                 highlightObject.FillMaterial();
             });
            }
            // Each branch tests a different step number, so at most one branch runs; any other
            // step tweens nothing.
            if (ListInstructionsManager.instance.currentIndex == 14)
            {
                waterColored[2].GetComponent<SkinnedMeshRenderer>().material.DOColor(blue2, 8)
              .OnComplete(() =>
              {
                  highlightObject.FillMaterial();
              }); 
            }
            if (ListInstructionsManager.instance.currentIndex == 15)
            {
                waterColored[3].GetComponent<SkinnedMeshRenderer>().material.DOColor(blue, 8)
              .OnComplete(() =>
              {
                  highlightObject.FillMaterial();
              });
                // Step 15 runs two 8-second tweens at once, so FillMaterial is called twice when
                // they finish.
                waterColored[2].GetComponent<SkinnedMeshRenderer>().material.DOColor(blue1, 8)
            .OnComplete(() =>
            {
                highlightObject.FillMaterial();
            });
            }
          


        }
     
    }
}
