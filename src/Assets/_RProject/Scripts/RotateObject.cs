/*
 * Turns a cube through its three measurements on the ruler. When it touches the object named
 * objectName while canGetDimensions is set, it is held in place, rotation mode starts and its
 * height is shown and written to the table. Each later click rotates it, shows the next dimension
 * and writes it, in the order height, width, length, and the third click releases it and closes
 * the ruler panel.
 */
using UnityEngine;

namespace How_do_I_determine_the_density_of_some_objects {
	public class RotateObject : MonoBehaviour {
		[SerializeField] private string objectName;
		public bool _canRotate;
		private int _rotCounter = 0;
		private Dimensions dimensions;
		public float currentValue;
		void Start()
		{
			dimensions = GetComponent<Dimensions>();
		}
		private void OnTriggerEnter(Collider other)
		{
			if (other.name.Equals(objectName) && GetComponent<Cube>().canGetDimensions)
			{
				GetComponent<DragControl>().stopReset = true;
				// The cube arrives while still held, so OnMouseUp is called to clear isDragged,
				// turn clamping off and send the return event.
				GetComponent<DragControl>().OnMouseUp();
				_canRotate = true;
				//For first mesue 'height'
                Ruler.instanse.dimensionText.text = dimensions.GetHeight().ToString();
                Ruler.instanse.SetText("HeightCellText");
                Template.MessageRobot.instance.ShowTextMessageWithSize("RotateCube", false, 3f,Template.MessageSize.Mid);
                TableManager.instance.FillDim(dimensions.GetHeight());
            }
		}
		private void OnTriggerExit(Collider other)
		{
			// Exit only refreshes the height text and does not call FillDim, so the height is
			// written to the table on entry alone.
			if (other.name.Equals(objectName) && GetComponent<Cube>().canGetDimensions)
			{
				GetComponent<DragControl>().stopReset = true;
				_canRotate = true;
				//For first mesue 'height'
				Ruler.instanse.dimensionText.text = dimensions.GetHeight().ToString();
                Ruler.instanse.SetText("HeightCellText");
            }
		}
		private void OnMouseDown()
		{
			if (_canRotate)
			{
				// _rotCounter selects the step: 0 turns about x and shows width, 1 undoes that and
				// turns about z to show length, 2 undoes it and releases the cube. At 3 no case
				// matches, so further clicks only send the xAPI event.
				switch (_rotCounter)
				{
					case 0:
						gameObject.transform.Rotate(new Vector3(90, 0, 0));
						_rotCounter++;
                        gameObject.transform.position = new Vector3(transform.position.x,transform.position.y - 0.015f ,transform.position.z);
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
						// CheckGo completes MeasureDimensions only once nine values are in, which
						// happens on the third cube.
						TableManager.instance.CheckGo();
						// Kinematic body, no gravity and a trigger collider put the cube back into
						// drag mode, undoing what Ruler set on entry.
						GetComponent<Rigidbody>().isKinematic = true;
						GetComponent<Rigidbody>().useGravity = false;
						GetComponent<DragControl>().stopDragging = false;
						GetComponent<BoxCollider>().isTrigger = true;
						Ruler.instanse.EnableBoxCollider();
						Ruler.instanse.StopPanel();
						break;
				}
				Template.XAPISender.instance.SendLRSEvent(
					GetComponent<Cube>().name + " is Rotate", "http://adlnet.gov/expapi/verbs/completed", "");
			}
		}
		/// <summary>
		/// Returns the int counter widened to float.
		/// </summary>
		public float GetRotCounter()
		{
			return _rotCounter;
		}
	}
}
