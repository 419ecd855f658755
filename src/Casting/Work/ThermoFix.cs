/*
 * Event handlers for the thermometer: cold water lowers its fill by 19 and hot water raises it by
 * 87. Each shows its own tooltip and turns off rotating and clamping, and ReBackThermo then lets
 * it be dragged again and return to its position.
 */
using Template;
using UnityEngine;

namespace ThermometerModel_JO_280
{

	public class ThermoFix : MonoBehaviour
	{
		public FillingSolotion thermoFill;
		public GameObject tooltip,tooltip2,thermo;

		public void FixCouldWaterEvent ()
		{
			thermoFill.Decrease (19);
			tooltip.SetActive (true);
			thermo.GetComponent<RotateWhenDrag> ().enabled = false;
			thermo.GetComponent<ClampDragObjects> ().enabled = false;
		}
		public void FixHotWaterEvent ()
		{
			thermoFill.Increase (87);
			tooltip2.SetActive (true);
			thermo.GetComponent<RotateWhenDrag> ().enabled = false;
			thermo.GetComponent<ClampDragObjects> ().enabled = false;
		}
		public void ReBackThermo ()
		{
			thermo.GetComponent<RepostionObject> ().activeRepostion = true;
			thermo.GetComponent<DragGameObject> ().blockDrag = false;
		}
	}
}
