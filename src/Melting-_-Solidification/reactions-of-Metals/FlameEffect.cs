/*
 * Burns the item in a dish in two timed stages when the lighter arrives. OnLighterIn holds the
 * lighter in place and starts PlayEffect, which waits timeToStart seconds, lights the particles
 * and hands the lighter back. StopFireEffect then waits 4.5 seconds, puts out the flames, swaps
 * the item for ash and reports to the manager. Each stage keeps its own remaining time and running
 * flag, so a pause stops both and resume restarts only the stage in progress.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace ReactionsOfMetal
{

	public class FlameEffect : MonoBehaviour
	{
		[SerializeField]
		ParticleSystem[] flameParticles;
		[SerializeField]
		float timeToStart;
		float timeToStart1 = 4.5f;
		[SerializeField]
		string lighterName;
		public bool effectPlayed;
		public GameObject lighter;
		public GameObject lighterFalme;
		public Transform item;

		private float invincibleTimeLeft = 0;
		private float invincibleTimeLeft1 = 0;
		private float timeBeforPause;
		private float timeBeforPause1;
		bool cortineIsPlay;
		bool cortineIsPlay1;

		private void Start ()
		{
			EventsManager.psuseExp += StopCortine;
			EventsManager.resumExp += PlayCortine;
			timeBeforPause = timeToStart;
			timeBeforPause1 = timeToStart1;
		}

		private void OnDestroy ()
		{
			EventsManager.psuseExp -= StopCortine;
			EventsManager.resumExp -= PlayCortine;
		}

		void PlayCortine ()
		{
			if ( cortineIsPlay )
				StartCoroutine (PlayEffect ());
			if ( cortineIsPlay1 )
				StartCoroutine (StopFireEffect ());

		}

		void StopCortine ()
		{
			StopAllCoroutines ();
		}

		public void OnLighterIn ()
		{
			if ( !effectPlayed )
			{
				lighter.GetComponent<Collider> ().isTrigger = false;
				lighter.GetComponent<RotateWhenDrag> ().enabled = false;
				lighter.GetComponent<SetRotateObject> ().SetRotation ();
				lighterFalme.SetActive (true);
				timeBeforPause = timeToStart;
				// Turning off this collider keeps the lighter from starting the effect a second
				// time while it runs.
				GetComponent<Collider> ().enabled = false;
				StartCoroutine (PlayEffect ());
			}
		}

		IEnumerator PlayEffect ()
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
				for ( int i = 0; i < flameParticles.Length; i++ )
				{
					flameParticles[i].Play ();
				}
				if ( EventsManager.instance )
				{
					EventsManager.instance.RepostionTools ();
				}
				lighter.GetComponent<DragGameObject> ().blockDrag = false;
				lighter.GetComponent<RepostionObject> ().activeRepostion = true;
				lighter.GetComponent<RotateWhenDrag> ().enabled = true;
				lighter.GetComponent<Collider> ().enabled = true;
				lighterFalme.gameObject.SetActive (false);
				StartCoroutine (StopFireEffect ());
			}
			cortineIsPlay = false;
		}

		IEnumerator StopFireEffect ()
		{
			cortineIsPlay1 = true;
			if ( timeBeforPause1 > 0 )
			{
				invincibleTimeLeft1 = timeBeforPause1;
				while ( invincibleTimeLeft1 > 0 )
				{
					timeBeforPause1 = invincibleTimeLeft1;
					yield return new WaitUntil (() => ( invincibleTimeLeft1 != 0 ));
					invincibleTimeLeft1 -= Time.deltaTime;
				}

				for ( int i = 0; i < flameParticles.Length; i++ )
				{
					flameParticles[i].Stop ();
				}
				// Needs an EvaporatingDish on the same GameObject, whose currentObject is the item
				// being burned.
				GetComponent<EvaporatingDish> ().currentObject.SetActive (false);
				GetComponent<EvaporatingDish> ().ashModel.SetActive (true);
				// Each particle system is deactivated only after it has stopped playing, waiting
				// for them one at a time in array order.
				for ( int i = 0; i < flameParticles.Length; i++ )
				{
					yield return new WaitUntil (() => ( flameParticles[i].isPlaying == false ));
					flameParticles[i].gameObject.SetActive (false);
				}
				// effectPlayed is set only after all particles are off, so the manager never
				// counts a flame that is still fading.
				effectPlayed = true;
				EvaporatingDishManager.instance.CheckifFinishEffect ();
			}
			cortineIsPlay1 = false;
		}
	}
}
