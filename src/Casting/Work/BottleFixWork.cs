/*
 * Cools or heats the strew filling and then lets the marker be dragged again. Iced water lowers
 * the fill by 28 and starts a 7.5-second wait that survives pauses. The pause event stops all
 * coroutines while timeBeforPause keeps the seconds left, and resume restarts the coroutine from
 * there if cortineIsPlay shows it had not finished. Hot water raises the fill by 80 and unblocks
 * the marker after 12 seconds through Invoke, which stopping coroutines does not cancel.
 */
using System.Collections;
using Template;
using TMPro;
using UnityEngine;

namespace ThermometerModel_JO_280
{

	public class BottleFixWork : MonoBehaviour
	{
		public FillingSolotion strewFill;
		public GameObject marker;
		float time = 7.5f;
		private float invincibleTimeLeft = 0;
		float timeBeforPause;
		bool cortineIsPlay;

		private void Start ()
		{
			EventsManager.psuseExp += StopCortine;
			EventsManager.resumExp += PlayCortine;
			timeBeforPause = time;
		}

		private void OnDestroy ()
		{
			EventsManager.psuseExp -= StopCortine;
			EventsManager.resumExp -= PlayCortine;
		}

		public void IcedWaterEffect ()
		{
			strewFill.Decrease (28);
			time = 7.5f;
			StartCoroutine (EnabledMarker1 ());
		}

		public void HotWaterEffect ()
		{
			strewFill.Increase (80);
			Invoke ("EnableNow", 12);
		}

		void PlayCortine ()
		{
			if ( cortineIsPlay )
				StartCoroutine (EnabledMarker1 ());
		}

		void StopCortine ()
		{
			StopAllCoroutines ();
		}

		IEnumerator EnabledMarker1 ()
		{
			cortineIsPlay = true;

			if ( timeBeforPause >0 )
			{
				invincibleTimeLeft = timeBeforPause;
				while ( invincibleTimeLeft > 0 )
				{
					timeBeforPause = invincibleTimeLeft;
					yield return new WaitUntil (() => ( invincibleTimeLeft != 0 ));
					invincibleTimeLeft -= Time.deltaTime;
				}

				// The marker is unblocked only when the fill is above 26 and instruction 9 is
				// current.
				if ( strewFill.currentFill > 26 && ListInstructionsManager.instance.currentIndex == 9 )
				{
					marker.GetComponent<BlockDragObjects> ().UnBlockDarg ();
				}
			}
			cortineIsPlay = false;
		}

		public void EnableNow ()
		{
			marker.GetComponent<BlockDragObjects> ().UnBlockDarg ();
		}

	}
}
