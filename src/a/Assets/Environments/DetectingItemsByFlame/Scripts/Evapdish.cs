/*
 * Handles one evaporating dish in the flame test. When the named cotton enters its trigger, the
 * cotton is locked at the placeholder, its first child's particle system becomes this dish's flame
 * and the dish's FireColor gradient is stored. A later lighter entry tints that flame with the
 * gradient and plays it. Each event notifies ExpManager so it can check every dish, and sends a
 * learning record.
 */
using UnityEngine;
using Template;

namespace DetectingItemsByFlame
{
	public class Evapdish : MonoBehaviour
	{
		[SerializeField] string cottonObjectName;
		[SerializeField] string lighterName;
		[SerializeField] Transform placeHolderForCotton;
		public bool haveCotton, fireOn;
		ParticleSystem fireEffect;
		Gradient fireGradient;
		FireColor fireColor;

		private void Start()
		{
			fireColor = GetComponent<FireColor>();
		}

		private void OnTriggerEnter(Collider other)
		{
			if(other.name.Equals(cottonObjectName) && !haveCotton){
				haveCotton = true;
				fireGradient = fireColor.gradientColorKeys;
				// Disables repositioning, dragging and clamping so the cotton stays at the
				// placeholder after it is moved there.
				other.GetComponent<RepostionObject>().enabled = false;
				other.GetComponent<DragGameObject>().blockDrag = true;
				other.GetComponent<ClampDragObjects>().enabled = false;
				fireEffect = other.transform.GetChild(0).GetComponent<ParticleSystem>();
				other.transform.position = placeHolderForCotton.position;

				ExpManager.instance.AllObjectsHaveCotton();
				GetComponent<SendLRSStatment>().Send("Take Cotton To EvapDish");
			}

			// Requires haveCotton, because fireEffect and fireGradient are only assigned in the
			// cotton branch above.
			if(other.name.Equals(lighterName) && !fireOn && haveCotton){
			    var colorOverLife = fireEffect.colorOverLifetime;
			    colorOverLife.color = fireGradient;
				fireEffect.Play();
				fireOn = true;
				ExpManager.instance.FireOnForAllObjects();
				GetComponent<SendLRSStatment>().Send("Take Lighter To EvapDish");
			}
		}

		public void StopFire(){
			fireEffect.Stop();
		}
	}
}
