/*
 * Keeps a dragged car on a straight incline between the min and max markers. A press switches
 * dragging to the X axis and records the car's depth. Each frame while dragging, it plays the
 * spring animation, opens both value inputs, moves the camera lens, enables following, and places
 * the car on the line from min to max. Any frame without a drag stops the animation and following
 * and switches back to the main camera.
 */
using Follow;
using EvvitiaTemplate;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

namespace Mechanical_Efficiency
{
    public class MoveInclinedObject : MonoBehaviour
    {

        public Transform min;

        public Transform max;

        public Animator carMovement;

        public GameObject valueCard;

        public TMP_InputField _InputField;

        public TMP_InputField _InputFieldEN;

        public CameraLenseManagerV1 cameraMovementV1;

        public FollowTarget followTarget;

        public AudioSource audioSource;


        DragGameObject dragGame;

        public MoveType moveType;

        public bool isDrag;

        private float initZ;

        private Vector3 initSpring;


        #region call

        void Start()
        {
            dragGame = GetComponent<DragGameObject>();
          
        }



        private void OnMouseDown()
        {
            dragGame.moveType= MoveType.MoveX;

            // Depth at press time; Update pins z to this value so the car stays in the incline's
            // plane.
            initZ = transform.position.z;

            isDrag = true;
        }

        private void Update()
        {
            // This runs on every frame without a drag, not only at release, so SwitchToMainCam is
            // called repeatedly while idle.
            if (!dragGame.isDraging)
            {
                carMovement.SetBool("isMove", false);

                isDrag = false;

                followTarget.isPlay = false;

                cameraMovementV1.SwitchToMainCam();

            }

            if (isDrag)
            {
                if (dragGame.isDraging)
                {
                    carMovement.SetBool("isMove", true);

                    carMovement.Play("springMove");

                    _InputField.interactable= true;
                     _InputFieldEN.interactable= true;

                    valueCard.SetActive(true);

                    cameraMovementV1.CameraLenseMovement(1);
                    followTarget.isPlay = true;


                }

                Vector3 carPos = transform.position;

                float inclineHeight = max.position.y - min.position.y;

                float inclineWidth = max.position.x - min.position.x;


                // Example: with min at (0,0) and max at (2,1), x=0.5 gives xRatio 0.25 and y 0.25,
                // while x=3 clamps to 2, giving xRatio 1 and y 1. inclineWidth must be non-zero.
                float dragPositionX = Mathf.Clamp(carPos.x, min.position.x, max.position.x);

                float xRatio = (dragPositionX - min.position.x) / inclineWidth;

                carPos.x = dragPositionX;

                carPos.y = Mathf.Clamp(carPos.y, min.position.y, max.position.y);

                carPos.z = initZ;

                carPos.y = min.position.y + inclineHeight * xRatio;

                // Update the car's position in the world
                transform.position = carPos;

            }
        }

        public void PlayEffect()
        {
            audioSource.Play();

        }
        #endregion
    }
}
