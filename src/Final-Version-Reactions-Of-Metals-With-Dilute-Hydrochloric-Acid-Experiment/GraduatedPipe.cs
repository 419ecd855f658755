/*
 * Pours acid from a graduated pipe into named glass pipes. Liquid fills this pipe and sets
 * isFilled. Touching a listed pipe that is still empty moves the fill level across, clears
 * isFilled and counts one pour, so this pipe must be refilled between pours. When the pours reach
 * maxNumberOfDropIn, the collider is turned off, the robot message shows, every PlayReaction
 * starts and onCompleted fires.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class GraduatedPipe : MonoBehaviour
    {
        public int maxNumberOfDropIn = 1;
        public int currentNumberOfDropIn;
        public bool isFilled;

        public bool turnOffOtherCollider = true;

        public string messageRobotSpeed;

        public string[] otherObjectNames;

        public UnityEvent onCompleted;

        [SerializeField]
        private ParticleSystem[] water;

        public PlayReaction[] reactionObjects;

        private FillingSolotion graduatedFillingSolotion;

        private RotateToEmpty rotateToEmpty;
        private void OnEnable()
        {
            graduatedFillingSolotion = GetComponentInChildren<FillingSolotion>();
            // Dragging is switched off on enable, and this script never switches it back on.
            gameObject.GetComponent<DragGameObject>().enabled = false;

            rotateToEmpty = GetComponent<RotateToEmpty>();
        }

        private void OnTriggerEnter(Collider other)
        {
            // otherObjectNames and water are parallel arrays: the name matched at index i selects
            // the particle system water[i].
            for (int i = 0; i < otherObjectNames.Length; i++)
            {
                if (other.gameObject.name == otherObjectNames[i])
                {
                    GlassPipe glassPipe = other.GetComponent<GlassPipe>();

                    if (isFilled && !glassPipe.isFilled && currentNumberOfDropIn < maxNumberOfDropIn)
                    {
                        water[i].gameObject.SetActive(true);

                        FillingSolotion fillingSolotion = other.GetComponentInChildren<FillingSolotion>(true);

                        fillingSolotion.gameObject.SetActive(true);

                        fillingSolotion.shouldIncrease = true;
                        fillingSolotion.shouldDecrease = false;

                        glassPipe.isFilled = true;

                        graduatedFillingSolotion.shouldDecrease = true;
                        graduatedFillingSolotion.shouldIncrease = false;

                        isFilled = false;

                        // Disabling the target's box collider stops it from meeting further
                        // triggers.
                        if (turnOffOtherCollider)
                        {
                            glassPipe.gameObject.GetComponent<BoxCollider>().enabled = false;
                        }

                        currentNumberOfDropIn++;

                        CheckIfShouldMoveToNextStep();
                    }
                }
            }
        }

        private void CheckIfShouldMoveToNextStep()
        {
            if (currentNumberOfDropIn >= maxNumberOfDropIn)
            {
                GetComponent<Collider>().enabled = false;

                MessageRobot.instance.ShowTextMessageWith(messageRobotSpeed, false, 3f);
                PLayReactions();
                onCompleted?.Invoke();
            }
        }

        private void PLayReactions()
        {
            for (int i = 0; i < reactionObjects.Length; i++)
            {
                reactionObjects[i].Play();
            }
        }

        /// <summary>
        /// Clears the fill flag of the RotateToEmpty entry at index.
        /// </summary>
        public void EndRotateToEmpty(int index)
        {
            rotateToEmpty.otherObjects[index].isFill = false;
        }
    }
}
