/*
 * When the object named objectName enters the trigger, the old clay is swapped for the new one,
 * step stepIndex is marked done and all tools are reactivated.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ThermometerModel_JO_280
{

	public class Clay : MonoBehaviour
	{
		public string objectName;
		public GameObject oldClay, newClay, marker, liquid;
		public FillingSolotion strewFill;
		public UnityEvent unityEvent;
		public int stepIndex;
		public bool isStrewClay;

		private void OnTriggerEnter ( Collider other )
		{
			if ( other.gameObject.name == objectName )
			{
				oldClay.SetActive (false);
				newClay.SetActive (true);
				StepsOrderTemplate.instance.SetStepCompleted (stepIndex);
				InteractionTools.instance.ActiveAll ();

				// The strew variant also shows the liquid, raises the fill by 50 and frees the
				// marker 15 seconds later.
				if ( isStrewClay )
				{
					liquid.SetActive (true);
					strewFill.Increase (50);
					Invoke ("EnableMarker", 15);
				}
			}
		}

		public void EnableMarker ()
		{
			marker.GetComponent<BlockDragObjects> ().UnBlockDarg ();
		}
	}
}
