/*
 * Grows a blend shape after a named object enters the trigger. The trigger starts a one-second
 * delay that survives pauses: the pause event stops coroutines, timeBeforPause keeps what is left,
 * and resume restarts the delay if it was still running. When the delay ends, the mesh is shown,
 * filled is set and the manager checks every blend, after which Update raises weight 0 each frame.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace ReactionsOfMetal
{

	public class BlendEffect : MonoBehaviour
	{
		[SerializeField]
		SkinnedMeshRenderer skinnedMesh;
		[SerializeField]
		float blendLimit, increaseValue;
		[SerializeField]
		string otherName;
		public Transform placeHolder;
		bool startBlendEffect;
		float blendValue;
		public bool filled;

		private float invincibleTimeLeft = 0;
		const float time = 1;
		private float timeBeforPause;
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

		void PlayCortine ()
		{
			if ( cortineIsPlay )
				StartCoroutine (DelayEffect ());
		}

		void StopCortine ()
		{
			StopAllCoroutines ();
		}

		private void Update ()
		{
			if ( PauseManager.instance.isPaused )
				return;

			if ( startBlendEffect )
			{
				// The limit is checked before adding, so the weight can pass blendLimit by up to
				// one frame's step. With 50 per second and a limit of 100, growth stops after
				// about two seconds.
				if ( blendValue > blendLimit )
				{
					startBlendEffect = false;
					return;
				}
				blendValue += increaseValue * Time.deltaTime;
				skinnedMesh.SetBlendShapeWeight (0, blendValue);
			}
		}
		private void OnTriggerEnter ( Collider other )
		{
			if ( other.name.Equals (otherName) )
			{
				StartCoroutine (DelayEffect ());
			}
		}

		IEnumerator DelayEffect ()
		{
			cortineIsPlay = true;
			if ( timeBeforPause > 0 )
			{
				invincibleTimeLeft = timeBeforPause;
				while ( invincibleTimeLeft > 0 )
				{
					timeBeforPause = invincibleTimeLeft;
					yield return new WaitUntil (() => ( invincibleTimeLeft != 0 ));
					invincibleTimeLeft -= Time.deltaTime;
				}
				skinnedMesh.gameObject.SetActive (true);
				startBlendEffect = true;
				filled = true;
				EvaporatingDishManager.instance.CheckIfFinishedBlendEffect ();
			}
			cortineIsPlay = false;
		}
	}
}
