/*
 * Runs two arrow-placing quiz tasks on a tablet through public methods called from outside.
 * CheckArrows, AroowCheck and the two correct-arrow setters record a placement,
 * CorrectAnswerManager grades it, ButtonPressed and ResetAllImagesPosition undo it, and the two
 * timer methods lock or unlock dragging as the tablet gains or loses focus. The shared fields
 * count, arrow1Done, arrow2Done and arrowsActivated carry one attempt from placement to grading.
 * Grading either finishes the instruction when both flags are set, or shows markers only for the
 * arrows that were placed.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace balancedAndUnbalancedForces
{
    public class BallQuizManager : MonoBehaviour
    {
        public int count;
        public GameObject[] Arrows;
        public Transform[] ArrowsPosition;
        public bool arrow1Done;
        public bool arrow2Done;
        public Image[] wrongAnswer;
        public Image[] correctAnswer;
        public GameObject tablet;
        public GameObject[] inputFeild;
        public bool[] arrowsActivated;
        public Button button;
        public AudioSource audioSource;
        public AudioClip answer;
        public BoxCollider boxCollider;
        public TabletFocusOn tabletFocusOn;


        // Task 4 checking 

        public void CheckArrows()
        {
            // count holds the number of placements since the last ButtonPressed. At the second
            // placement every arrow is locked, so no third arrow can be dragged. Because count has
            // just been raised from zero or more, the check below enables the button on every
            // call.
            count++;
            if (count == 2)
            {
                for (int i = 0; i < Arrows.Length; i++)
                {
                    Arrows[i].GetComponent<DragGameObject>().blockDrag = true;
                }
            }

            if (count > 0)
            {
                button.interactable = true;
            }

        }

        // checking arrow1 is correct

        public void CorrectArrows()
        {
            arrow1Done = true;
            Arrows[2].GetComponent<DragGameObject>().blockDrag = true;
        }

        // check arrow2 is correct

        public void CrorrectArrow2()
        {
            arrow2Done = true;
        }

        public void CorrectAnswerManager()
        {

            // When both arrows are right, markers 5 and 6 appear and ReturnArrow hides markers 0
            // and 3 and plays the sound. The instruction is then completed, the tablet is put back
            // and its collider turned off, and the button is disabled so the answer cannot be
            // graded twice.
            if (arrow1Done && arrow2Done)
            {
                correctAnswer[5].gameObject.SetActive(true);
                correctAnswer[6].gameObject.SetActive(true);
                ReturnArrow();
                ListInstructionsManager.instance.SetComplete();

                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 3f);
                tablet.GetComponent<TabletFocusOn>().PutObjectBack();
                tablet.GetComponent<BoxCollider>().enabled = false;
                button.interactable = false;
            }

            // Together these three cases cover every state except both flags set. Each of them
            // only shows the markers of the arrows recorded in arrowsActivated.
            if (arrow1Done && !arrow2Done)
            {
                ImageActivator();
            }

            else if (!arrow1Done && arrow2Done)
            {
                ImageActivator();
            }

            else if (!arrow1Done && !arrow2Done)
            {
                ImageActivator();
            }
        }

        public void ResetAllImagesPosition()
        {
            // This is true unless both arrows are right, so a finished answer is never pulled
            // apart. For example, with arrow1Done true and arrow2Done false, every arrow goes back
            // to its start slot, is unfixed, and both flags end up false.
            if ((!arrow1Done && !arrow2Done) || (!arrow1Done && arrow2Done) || (arrow1Done && !arrow2Done))
            {
                for (int i = 0; i < Arrows.Length; i++)
                {

                    Arrows[i].transform.position = ArrowsPosition[i].transform.position;
                    Arrows[i].GetComponent<BoxCollider>().enabled = true;

                    if (!arrow1Done || !arrow2Done)
                    {
                        Arrows[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                        arrow1Done = false;
                        arrow2Done = false;
                    }
                }
            }
        }

        public void ButtonPressed()
        {
            if ((!arrow1Done && !arrow2Done) || (!arrow1Done && arrow2Done) || (arrow1Done && !arrow2Done))
            {
                for (int i = 0; i < Arrows.Length; i++)
                {
                    // Clearing isFixed on the first fix entry lets the arrow be placed again.
                    // arrowsActivated must have at least as many entries as Arrows, since the same
                    // index is used for both.
                    Arrows[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                    Arrows[i].transform.position = ArrowsPosition[i].transform.position;
                    Arrows[i].GetComponent<BoxCollider>().enabled = true;
                    Arrows[i].GetComponent<DragGameObject>().blockDrag = false;
                    arrowsActivated[i] = false;
                    arrow1Done = false;
                    arrow2Done = false;
                }
            }
            // count is reset even after a correct answer, so the next CheckArrows call starts
            // again from one.
            count = 0;
        }


        public void ReturnArrow()
        {
            if (arrow1Done && arrow2Done)
            {
                correctAnswer[0].gameObject.SetActive(false);
                correctAnswer[3].gameObject.SetActive(false);
                audioSource.PlayOneShot(answer);
            }
        }


        public void AroowCheck(int index)
        {
            // index chooses the marker that ImageActivator may show later; it must be a valid
            // index of arrowsActivated.
            arrowsActivated[index] = true;
        }


        public void ImageActivator()
        {
            // arrowsActivated needs at least five entries, and correctAnswer at least seven, since
            // indexes 5 and 6 are used when both arrows are right.
            if (arrowsActivated[0])
            {
                correctAnswer[0].gameObject.SetActive(true);
            }

            if (arrowsActivated[1])
            {
                correctAnswer[1].gameObject.SetActive(true);
            }

            if (arrowsActivated[2])
            {
                correctAnswer[2].gameObject.SetActive(true);
            }

            if (arrowsActivated[3])
            {
                correctAnswer[3].gameObject.SetActive(true);
            }

            if (arrowsActivated[4])
            {
                correctAnswer[4].gameObject.SetActive(true);
            }
        }



        // Task 5 checking 



        public void ArrowTimer()
        {
            if (tabletFocusOn.isFocus)
            {
                // Invoke looks the method up by its name string, so renaming ArrowHolder or
                // ArrowHolder1 silently stops these delayed calls. Dragging is unlocked 1.2 s
                // after a call made while the tablet has focus. ArrowTimer1 locks dragging 0.3 s
                // after a call made without focus.
                Invoke("ArrowHolder", 1.2f);
            }
        }


        public void ArrowTimer1()
        {
            if (!tabletFocusOn.isFocus)
            {
                Invoke("ArrowHolder1", 0.3f);
            }
        }

        public void ArrowHolder()
        {
            for (int i = 0; i < Arrows.Length; i++)
            {
                Arrows[i].GetComponent<DragGameObject>().blockDrag = false;
            }
        }

        public void ArrowHolder1()
        {
            for (int i = 0; i < Arrows.Length; i++)
            {
                Arrows[i].GetComponent<DragGameObject>().blockDrag = true;
            }
        }
    }
}
