/*
 * Drives the thrown ball. BallThrow starts an accelerating move along +x. A floor hit lifts the
 * ball to yPos, zooms the camera and shows only the current rule's mark, and a stopper hit freezes
 * it at endPositionBall. The reset button returns the ball to its start and re-enables the height
 * node and repositioning.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using TMPro;

namespace HorzMov_58
{
    public class ThrowBall : MonoBehaviour
    {

        [SerializeField] string flooarColName;
        [SerializeField] string stopperColName;

        [SerializeField] Button resetButton;

        public Transform yPos;

        public Transform endPositionBall;

        public float finalSpeed;

        public Vector3 force;
        private float speed;
        float acc;

        Rigidbody rb;

        public bool mov;

        Vector3 startpos;


        [SerializeField] ZoomButton zoom;

        int i;
        private void Awake()
        {

            // Reset is skipped while the ball is still at its start, so a click before any throw
            // does nothing and shows no message.
            resetButton.onClick.AddListener(() =>
           {

               if (transform.position != startpos)
               {
                   ResetVeiw();
               }

           });
            rb = GetComponent<Rigidbody>();
            startpos = transform.position;
        }

        public void BallThrow()
        {
            mov = true;
            // Z position and X/Y rotation stay frozen, so the ball moves in the XY plane and can
            // only spin about Z.
            rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;


            // Speed gains half of finalSpeed per second, reaching it in roughly two seconds.
            acc = finalSpeed / 2;
        }

        public void StopMov()
        {
            mov = false;
            rb.constraints = RigidbodyConstraints.FreezeAll;
            speed = 0;
            transform.position = endPositionBall.position;
        }





        void Update()
        {


            if (mov)
            {

                // The position update is inside this check, so this script stops pushing the ball
                // once speed reaches finalSpeed.
                if (speed < finalSpeed)
                {
                    speed += Time.deltaTime * acc;
                    transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
                }
            }

        }


        private void OnCollisionEnter(Collision collision)
        {

            i = ToolsManager.instance.i;


            if (collision.gameObject.name.Equals(flooarColName))
            {

                rb.AddForce(new Vector3(0, force.y, 0));

                zoom.ResetValues();
                zoom.Zoom();

                transform.position = yPos.position;

                // Every rule's mark is hidden first, so after this only the current rule's mark is
                // visible.
                foreach (var v in ToolsManager.instance.rules)
                {
                    v.mark.SetActive(false);
                }

                ToolsManager.instance.rules[i].mark.SetActive(true);


                SoundSceneManager.instance.PlayClip(1);


            }

            if (collision.gameObject.name == stopperColName)
            {
                StopMov();

                zoom.ResetValues();
                zoom.Zoom();

                // At instruction step 5, the ball's own collider is also turned off once it stops.
                if (ListInstructionsManager.instance.currentIndex == 5)
                {
                    gameObject.GetComponent<Collider>().enabled = false;

                }
            }


        }

        void ResetVeiw()
        {
            StopMov();
            transform.position = startpos;
            ToolsManager.instance.hightNode.GetComponent<Collider>().enabled = true;
            GetComponent<RepostionObject>().enabled = true;

            MessageRobot.instance.ShowTextMessageWith("AlertFillDatainTable", false, 4);
        }



    }
}
