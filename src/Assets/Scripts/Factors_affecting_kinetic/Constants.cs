/*
 * Runs on the ball and drives the step hints, the ball's parenting to the box, and the step
 * switcher. The string constants are message keys passed to MessageRobot. OnTriggerEnter records
 * when the ball reaches the track collider, and OnMouseUp uses that record to warn about a release
 * that did not start the roll. The EnterDisplacement and EnterArithmeticMean hints show at once in
 * instruction mode; in the other mode they are attached to the hint buttons. Awake stores the box
 * position so that BoxInitialPos can restore it.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Factors_affecting_kinetic
{

    public class Constants : MonoBehaviour
    {

        public const string AlertBallNotTrigger = "AlertBallNotTrigger";
        public const string AlertEnterDisplacement = "AlertEnterDisplacement";
        public const string AlertEnterArithmeticMean = "AlertEnterArithmeticMean";
        public const string ArithmeticEquationText = "ArithmeticEquationText";

        public Transform rollPoint;
        public GameObject ballNewFather;
        public GameObject ballOldFather;
        public string coliderTrackName;
        
        /// <summary>
        /// Box world position captured in Awake, before anything can move the box.
        /// </summary>
        Vector3 initPostion;
        /// <summary>
        /// Stays true after the first contact, because nothing in this class clears it.
        /// </summary>
        bool ballEnteredColider;
        public bool BallEnteredColider
        {
            get
            {
                return ballEnteredColider;
            }
            set
            {
                ballEnteredColider = value;
            }
        }
        [SerializeField] Button[] hintButton;
       
        private void Awake()
        {
            initPostion = ballNewFather.transform.position;
        }
        /// <summary>
        /// Only the collider whose name equals coliderTrackName counts; other contacts are ignored.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if(other.name == coliderTrackName)
            {
                BallEnteredColider = true;
            }
        }
        public void OnMouseUp()
        {
            // Warns only when the ball has left the roll point, is still kinematic, and has not
            // yet touched the track collider.
            if (transform.position != rollPoint.position && GetComponent<Rigidbody>().isKinematic && !BallEnteredColider)
            {
                MessageRobot.instance.ShowTextMessageWithSize(Constants.AlertBallNotTrigger, false, 0.5f, MessageSize.Mid);

            }
        }
        public void EnterDisplacement()
        {
            if(ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.Instruction)
            {
                EnterDisplacementMessage();
            }
            else if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction)
            {
                // In WithoutInstruction mode the message appears only when a hint button is
                // clicked. Every call to this method adds one more listener to each button.
                foreach (Button button in hintButton)
                {
                    button.onClick.AddListener(EnterDisplacementMessage);

                }
            }
        }
        /// <summary>
        /// Shows the displacement hint at mid opacity 0.5 in the small message size.
        /// </summary>
        void EnterDisplacementMessage()
        {
            MessageRobot.instance.ShowTextMessageWithSize(Constants.AlertEnterDisplacement, false, 0.5f, MessageSize.Samll);
        }
         public void EnterArithmeticMean()
        {
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.Instruction)
            {
                EnterArithmeticMeanMessage();
            }
            else if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction)
            {
                foreach (Button button in hintButton)
                {
                    button.onClick.AddListener(EnterArithmeticMeanMessage);

                }
            }
        }
        void EnterArithmeticMeanMessage()
        {
            MessageRobot.instance.ShowTextMessageWithSize(Constants.AlertEnterArithmeticMean, false, 0.5f, MessageSize.Mid);
        }
        public void BallInsideBox()
        {
            // worldPositionStays is true, so the ball keeps its world pose and afterwards moves
            // together with the box.
            transform.SetParent(ballNewFather.transform,true);
        }
        public void BallOutsideBox()
        {
            transform.SetParent(ballOldFather.transform, true);
        }
        public void BoxInitialPos()
        {
            // Moves the box back to the position saved in Awake. A ball parented to the box moves
            // with it.
            ballNewFather.transform.position = initPostion;
        }
        public void DisableSwitcher()
        {
            // The Unity object check skips the call when no EventsManager exists in the scene.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
        }
        public void EnableSwitcher()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }
    }
}
