/*
 * Drives the three-step measurement of a box that touches the trigger named objectName. On
 * entering, the box is pinned, its height is shown on the ruler panel and sent to
 * TableManager.FillDim. Each later click rotates the box to show its width, then its length. The
 * third click unpins the box so DragControl returns it to its start position, restores its
 * collider and physics settings, and lets TableManager try to advance the step. Every click made
 * while rotation is enabled is also reported through XAPISender.
 */
using System;
using Template;
using Wood;
using UnityEngine;

namespace Wood
{
    public class RotateObject : MonoBehaviour
    {
        [SerializeField] private string objectName;
        public bool _canRotate;
        private int _rotCounter;
        private Dimensions dimensions;

        public float currentValue;
        private void Start()
        {
            dimensions = GetComponent<Dimensions>();
        }

        /// <summary>
        /// Check if the current object in the collision
        /// </summary>
        /// <param name="other">Collider</param>
        private void OnTriggerEnter(Collider other)
        {
            // Only the box whose measuring turn it is reacts. Ruler clears canGetDimensions on
            // exit and hands the flag to the next box.
            if (other.name.Equals(objectName) && GetComponent<Cube>().canGetDimensions)
            {
                GetComponent<DragControl>().stopReset = true;
                // Calling OnMouseUp ends any drag in progress and sends the return event, as if
                // the player had released the box.
                GetComponent<DragControl>().OnMouseUp();
                _canRotate = true;

                Ruler.instanse.dimensionText.text = dimensions.GetHeight().ToString();
                Ruler.instanse.SetText("HeightCellText");
                MessageRobot.instance.ShowTextMessageWithSize("RotateCube", false, 3, MessageSize.Mid);



                // This is the first of three FillDim calls for this box; the third one lets
                // TableManager complete the row's volume.
                TableManager.instance.FillDim(dimensions.GetHeight());
            }
        }

        private void OnTriggerExit(Collider other)
        {
            // Leaving the trigger pins the box again and redisplays the height without another
            // FillDim call.
            if (other.name.Equals(objectName) && GetComponent<Cube>().canGetDimensions)
            {
                GetComponent<DragControl>().stopReset = true;
                _canRotate = true;

                Ruler.instanse.dimensionText.text = dimensions.GetHeight().ToString();
                Ruler.instanse.SetText("HeightCellText");
            }
        }

        private void OnMouseDown()
        {
            if (_canRotate)
            {
                // _rotCounter moves 0 → 1 → 2 → 3 and never goes back. At 3 no case matches, so
                // further clicks only send the event.
                switch (_rotCounter)
                {
                    case 0:
                        gameObject.transform.Rotate(new Vector3(90, 0, 0));
                        _rotCounter++;
                        gameObject.transform.position = new Vector3(transform.position.x, transform.position.y - 0.015f, transform.position.z);
                        Ruler.instanse.dimensionText.text = dimensions.GetWidth().ToString();
                        Ruler.instanse.SetText("WidthCellText");
                        TableManager.instance.FillDim(dimensions.GetWidth());
                        break;
                    case 1:
                        gameObject.transform.Rotate(new Vector3(-90, 0, 0));
                        gameObject.transform.Rotate(new Vector3(0, 0, 90));
                        _rotCounter++;
                        Ruler.instanse.dimensionText.text = dimensions.GetLength().ToString();
                        Ruler.instanse.SetText("LengthCellText");
                        TableManager.instance.FillDim(dimensions.GetLength());
                        break;
                    case 2:
                        gameObject.transform.Rotate(new Vector3(0, 0, -90));
                        gameObject.transform.Rotate(new Vector3(0, 0, 0));
                        _rotCounter++;
                        GetComponent<DragControl>().stopReset = false;
                        // CheckGo advances the step only once nine FillDim calls have been made,
                        // three per box, so for the first two boxes it does nothing.
                        TableManager.instance.CheckGo();
                        // These settings undo what Ruler.OnTriggerEnter set, and EnableBoxCollider
                        // turns back on the colliders it disabled on the other boxes.
                        GetComponent<Rigidbody>().isKinematic = true;
                        GetComponent<Rigidbody>().useGravity = false;
                        GetComponent<DragControl>().stopDragging = false;
                        GetComponent<BoxCollider>().isTrigger = true;
                        Ruler.instanse.EnableBoxCollider();
                        
                        Ruler.instanse.StopPanel();
                        break;
                }

                XAPISender.instance.SendLRSEvent(GetComponent<Cube>().name + " is Rotate", "http://adlnet.gov/expapi/verbs/completed", string.Empty);

            }

        }

        public float GetRotCounter() { return _rotCounter; }


    }
}
