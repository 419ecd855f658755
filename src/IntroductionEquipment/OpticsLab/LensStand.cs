/*
 * Accepts a lens dropped into its trigger. When drops are allowed and the collider has LensTag, it
 * makes that lens current in ExpManager, hides the placement marker and reports LensPlaced as 1.
 * The laser beam is hidden only the first time.
 */
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
	public class LensStand : MonoBehaviour
	{
		public GameObject Marker;
		public string LensTag;
		public bool AllowDrop;

		[SerializeField]
		private bool Holding = false;

		private void OnTriggerEnter(Collider other)
		{
			if (AllowDrop && other.CompareTag(LensTag))
			{
				ExpManager.instance.SetLens(other.gameObject.GetComponent<Lens>());
				Marker.SetActive(false);
				UpdateLensPlacedParameter(1f);
				if (!Holding)
				{
					Holding = true;
					ExpManager.instance.SetLaserImage();
				}
			}
		}

		private void UpdateLensPlacedParameter(float value)
		{
			SequenceManager.instance.UpdateParameter(SequenceManager.PrmName.LensPlaced, value);
		}
	}
}
