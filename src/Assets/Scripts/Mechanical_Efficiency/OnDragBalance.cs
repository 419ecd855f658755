/*
 * Handles dragging a balance that pulls the car, during instruction 6. StartMoveBalance, while a
 * drag is in progress at that step, moves the camera lens, shows the arrow and starts the carMove
 * animation with following. Releasing the mouse stops the animation and flags ResetNow. Touching
 * "Checker" shows an alert and opens the value inputs. ResetEverthing returns the car to carpoint
 * and swaps the current balance back for the initial one.
 */
using EvvitiaTemplate;
using Follow;
using Template;
using TMPro;
using UnityEngine;


namespace Mechanical_Efficiency
{
    public class OnDragBalance : MonoBehaviour
    {
        public Animator movingPart;

        public TMP_InputField _InputField;
        public TMP_InputField _InputFieldEN;
        
        public GameObject car;

        public Transform carpoint;

        public GameObject cuurentBalance;

        public GameObject initBalance;

        public GameObject valueCard;

        public GameObject arrow;

        public CameraLenseManagerV1 cameraMovementV1;

        public FollowTarget followTarget;

        DragGameObject dragGame;


        #region call


        void Start()
        {
            dragGame = GetComponent<DragGameObject>();

        }


        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "Checker")
            {
                    // Fires on every entry into Checker with no step check, so the alert and the
                    // inputs can come back each time.
                    MessageRobot.instance.ShowTextMessageWithSize("AlertRecoredinTable", false, 4, MessageSize.Samll);

                    _InputField.interactable = true;
                    
                    valueCard.SetActive(true);

                    _InputFieldEN.interactable = true;
            }
        }

        public void StartMoveBalance()
        {
            if(ListInstructionsManager.instance.currentIndex == 6)
            {
                if (dragGame.isDraging)
                {
                    cameraMovementV1.CameraLenseMovement(0);

                    arrow.SetActive(true);
                        movingPart.SetBool("isDragging", true);
                        movingPart.Play("carMove");

                        followTarget.isPlay = true;
                    
                }
            }
           
        }


        private void OnMouseUp()
        {
            // The animator and value-card reset here apply at any step; only the arrow, following
            // and camera reset are limited to step 6.
            if (!dragGame.isDraging)
            {
                movingPart.SetBool("isDragging", false);

                movingPart.SetBool("ResetNow", true);

                valueCard.SetActive(false);


                if (ListInstructionsManager.instance.currentIndex == 6)
                {
                    arrow.SetActive(false);

                    followTarget.isPlay = false;

                    cameraMovementV1.SwitchToMainCam();

                }



            }

        }

        public void ResetEverthing()
        {
            // Detaches the car from any parent, such as the point SpringEvent.UpdateRotate
            // attaches it to, before restoring its start position.
            car.transform.SetParent(null);

            car.GetComponent<RepostionObject>().SetInitPostion(carpoint);

            car.GetComponent<RepostionObject>().activeRepostion = true;

            car.GetComponent<DragGameObject>().blockDrag = false;

            car.GetComponent<RotateWhenDrag>().enabled = true;

            car.GetComponent<ObjectHight>().enabled = true;

            cuurentBalance.SetActive(false);

            initBalance.SetActive(true);

            initBalance.GetComponent<RepostionObject>().activeRepostion = true;

            initBalance.GetComponent<ObjectHight>().activeDown = false;

            initBalance.GetComponent<DragGameObject>().blockDrag = false;

        }
        #endregion
    }
}
