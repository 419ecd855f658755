/*
 * Collects public callbacks for a soil erosion setup and completes StepsOrderTemplate steps when
 * counters or flags reach their targets: eight NextPhaseCounter calls, two NextPhaseCounter1
 * calls, eight fork rotations, and both foil checks. Both beaker flags together unlock step
 * switching and the zoom-out, and IncreseFill raises the pot fill in six stages. The counters are
 * public and compared with ==, so a value already past its target never triggers.
 */
using DG.Tweening;
using Liquid;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace The_effect_of_agriculture_on_soil_erosion
{
    public class ShovelManager : MonoBehaviour
    {
        public FillingSolotion filling;
        public FillingSolotion potFilling;
        public string Foil1;
        public GameObject foilSand;
        public int count;
        public int count1;
        public int forkcounter;
        public DragGameObject dragGameObject;
        public DragGameObject dragGameObject1;
        public GameObject cameraZoomOut;
        public GameObject arrow1;
        public GameObject arrow2;
        public GameObject foil1;
        public GameObject foil2;
        public GameObject[] forks;
        public GameObject rotateCamera;
        public Button zoombutton;

        public Quaternion foil1quat;
        public Quaternion foil2quat;
        public Quaternion forkrot;
        public Quaternion rotate1;
        public Quaternion rotate2;

        public GameObject sand;
        public GameObject beaker1Rotation;
        public GameObject beaker2Rotaion;
        public Camera cameraZoom;
        public bool beaker1;
        public bool beaker2;
        public GameObject sandCube;
        public GameObject sandCube2;
        bool foilChecker1;
        bool foilChecker2;
        public int counter;

        void Start()
        {
        }
        /// <summary>
        /// Completes the current step with no condition.
        /// </summary>
        public void NextPhase()
        {
            Template.StepsOrderTemplate.instance.SetStepCompleted();
        }

        public void NextPhaseCounter()
        {
            count++;
            if (count == 8)
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted();
                // On the eighth call only, foil dragging is unlocked right after the step
                // completes.
                EnableFoilDragging();
            }
        }

        public void NextPhaseCounter1()
        {
            count1++;
            if (count1 == 2)
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        public void EnableFoilDragging()
        {
            dragGameObject.blockDrag = false;
            dragGameObject1.blockDrag = false;
        }

        public void Arrow1Activation()
        {
            // The arrows appear only on instruction index 6; calls on other steps do nothing.
            if (Template.ListInstructionsManager.instance.currentIndex == 6)
            {
                arrow1.SetActive(true);
            }
        }

        public void Arrow2Activation()
        {
            if (Template.ListInstructionsManager.instance.currentIndex == 6)
            {
                arrow2.SetActive(true);
            }
        }
        public void RotateFoil()
        {
            // Snaps foil1 to the inspector rotation foil1quat, going through its Euler angles.
            foil1.transform.rotation = Quaternion.Euler(foil1quat.eulerAngles);
        }
        public void RotateFoi2()
        {
            foil2.transform.rotation = Quaternion.Euler(foil1quat.eulerAngles);
        }
        public void ForkRotation(int index)
        {
            // index must be valid for forks. Rotating the same fork twice counts twice, so eight
            // calls complete the step however they are spread.
            forks[index].transform.rotation = Quaternion.Euler(forkrot.eulerAngles);
            forkcounter++;
            if (forkcounter == 8)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        public void Beaker1Finished()
        {
            beaker1 = true;
        }

        public void Beaker2Finished()
        {
            beaker2 = true;
        }

        public void BeakersFinished()
        {
            // The beaker flags are never cleared here, so each call after both are set repeats the
            // completion and the message.
            if (beaker1 && beaker2)
            {
                Template.EventsManager.instance.EnableSwitchStepsOrder();
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            }
        }
        public void ZommOut()
        {
            if (beaker1 && beaker2)
            {
                // Needs a CameraFucosOnObject component on cameraZoom.
                cameraZoom.GetComponent<Template.CameraFucosOnObject>().FocusOff();
                cameraZoomOut.SetActive(false);
            }
        }
        public void FoilChecker1()
        {
            foilChecker1 = true;
            // Whichever check arrives second completes the step; later calls complete again
            // because both flags stay set.
            if (foilChecker1 && foilChecker2)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
        public void FoilChecker2()
        {
            foilChecker2 = true;
            if (foilChecker1 && foilChecker2)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
        public void IncreseFill()
        {
            // Counters 1 to 6 map to Increase(20 * counter); for example, the third call passes
            // 60. Calls past six change nothing.
            counter++;
            if (counter == 1)
            {
                potFilling.Increase(20);
            }
            if (counter == 2)
            {
                potFilling.Increase(40);
            }
            if (counter == 3)
            {
                potFilling.Increase(60);
            }
            if (counter == 4)
            {
                potFilling.Increase(80);
            }
            if (counter == 5)
            {
                potFilling.Increase(100);
            }
            if (counter == 6)
            {
                potFilling.Increase(120);
                // Invoke finds the method by name, so DeActiveSoil must keep that name. The sand
                // hides one second after the last stage.
                Invoke("DeActiveSoil", 1f);
            }
        }

        public void Cube1SandTweeining()
        {
            // Moves sandCube to local Y 0.05 over 20 seconds.
            sandCube.transform.DOLocalMoveY(0.05f, 20f, true);
        }

        public void Cube2SandTweeining()
        {
            sandCube2.transform.DOLocalMoveY(0.05f, 20f, true);
        }
        public void CheckRotaion()
        {
            // The zoom button can be used only while rotateCamera is inactive.
            if (rotateCamera.active)
            {
                zoombutton.interactable = false;
            }
            if (!rotateCamera.active)
            {
                zoombutton.interactable = true;
            }

        }
        public void DeActiveSoil()
        {
            sand.SetActive(false);
        }

    }
}
