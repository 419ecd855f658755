/*
 * Reacts to the named object entering its trigger according to the current instruction index. At
 * 7, 9 and 11 it shows mark 0, 1 or 2 and completes that step, and at 7 and 9 it also blocks its
 * own dragging.
 */
using Template;
using UnityEngine;

namespace ThermometerModel_JO_280
{

	public class Marker : MonoBehaviour
	{
		public string objectName;
		public GameObject[] mark;
		public GameObject[] nextStepObjects;
		DragGameObject blockDrag;

		private void Awake ()
		{
			blockDrag = GetComponent<DragGameObject> ();
		}

		private void OnTriggerEnter ( Collider other )
		{
			if ( other.gameObject.name == objectName )
			{
				// Indices 8 and 10, like any other value, do nothing, so touching the marker
				// outside its steps has no effect.
				switch ( ListInstructionsManager.instance.currentIndex )
				{
					case 7:
						mark[0].SetActive (true);
						blockDrag.blockDrag = true;
						StepsOrderTemplate.instance.SetStepCompleted (7);
						break;

					case 8:
						break;

					case 9:
						mark[1].SetActive (true);
						blockDrag.blockDrag = true;
						StepsOrderTemplate.instance.SetStepCompleted (9);
						break;

					case 10:
						break;

					case 11:
						mark[2].SetActive (true);
						StepsOrderTemplate.instance.SetStepCompleted (11);
						break;
				}
			}
		}
	}
}
