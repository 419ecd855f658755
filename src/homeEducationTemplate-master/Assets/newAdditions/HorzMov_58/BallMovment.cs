/*
 * Moves a ball along +x at a speed that ramps up toward finalSpeed, and reacts to what it hits. A
 * floor hit bounces it, focuses the camera and places a mark, while a stopper hit freezes it and
 * shows the reset button. StartMov begins the motion and StopMov ends it. ResetVeiw, wired to the
 * button in Awake, returns the ball to its start and re-enables dragging and the height node
 * collider.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using DG.Tweening;

namespace HorzMov_58
{
    public class BallMovment : MonoBehaviour
    {

        public float finalSpeed;

        [SerializeField] string flooarColName;
        [SerializeField] string stopperColName;

        [SerializeField] GameObject markPrefab;
        [SerializeField] GameObject resetButtonObj;

        [SerializeField] Button resetButton;

        public GameObject mark;
        private float speed;
        public Vector3 force;
        /// <summary>
        /// Set between StartMov and StopMov; Update moves the ball only while this is true.
        /// </summary>
        bool mov;

        Transform pos;

        Rigidbody rb;

        Vector3 startpos;

        public float acc;

        private void Awake()
        {
            resetButton.onClick.AddListener(ResetVeiw);
            pos = GetComponent<Transform>();
            rb = GetComponent<Rigidbody>();
            startpos = pos.position;
        }

        public void StartMov()
        {
            mov = true;
            rb.AddForce(force, ForceMode.Acceleration);
            // Speed gains half of finalSpeed per second, so it reaches finalSpeed after about two
            // seconds; for example, finalSpeed 4 gives acc 2.
            acc = finalSpeed / 2;
            Destroy(mark);
        }

        public void StopMov()
        {
            mov = false;
            rb.constraints = RigidbodyConstraints.FreezeAll;
            speed = 0;

        }






        void Update()
        {


            if (mov)
            {

                if (speed < finalSpeed)
                {

                    speed += Time.deltaTime * acc;
                }

                // The position is written directly each frame, on top of the rigidbody. Once speed
                // stops growing, the ball keeps moving at the last speed.
                pos.position = new Vector3(pos.position.x + speed * Time.deltaTime, pos.position.y, pos.position.z);

            }



        }


        private void OnCollisionEnter(Collision collision)
        {
            if (collision.gameObject.name.Equals(flooarColName))
            {
                rb.AddForce(new Vector3(0, 20f, 0f));

                FPSManager.instance.SetFocusCameraOn();

                // Only one mark is kept at a time; StartMov destroys it, so the first floor hit of
                // the next run places a new one.
                if (mark == null)
                {
                    mark = Instantiate(markPrefab, transform.position, Quaternion.identity);


                }


            }
            else if (collision.gameObject.name.Equals(stopperColName))
            {
                StopMov();
                resetButtonObj.SetActive(true);

            }


        }


        void ResetVeiw()
        {
            transform.position = startpos;
            GetComponent<DragGameObject>().blockDrag = false;
            ToolRef.instance.hightNode.GetComponent<Collider>().enabled = true;
            GetComponent<Template.RepostionObject>().enabled = true;

            FPSManager.instance.SetFocusCameraOff();

            resetButtonObj.SetActive(false);

        }



    }
}
