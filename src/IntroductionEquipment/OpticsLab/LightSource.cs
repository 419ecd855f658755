/*
 * A clickable light source that toggles itself, its light object and its image on the stand.
 * Turning one on switches OtherSource off, so at most one of the pair stays on. Each change
 * reports LaserPower or BulbPower as 1 or 0 to SequenceManager and sends an xAPI event.
 */
using UnityEngine;
using Template;

namespace Shadow_characteristics_convex_lens
{
	public class LightSource : MonoBehaviour
	{
		public bool Power;
		public GameObject Light;
		public DragGameObject DragScript;
		public ExpManager.LightType LightType;
		[Tooltip("Index in the Image array of the ImageStand")]
		public int ImageIndex;
		public ImageStand ImageStand;
		public LightSource OtherSource;

		private void OnMouseUpAsButton()
		{
			// Every click, whether it turns the source on or off, completes step 5.
			SetPower(!Power);
			StepsOrderTemplate.instance.SetStepCompleted(5);
		}

		public void SetPower(bool power)
		{
			Power = power;
			Light.SetActive(Power);
			ImageStand.EnableImage(ImageIndex, Power);
			if (Power)
				DisableOthers();
			SetParameter();
			XAPISender.instance.SendLRSEvent("Turn light source on", "http://future-learning.info/xAPI/verb/pressed", string.Empty);
		}

		private void SetParameter()
		{
			SequenceManager.PrmName name = LightType == ExpManager.LightType.Laser ? SequenceManager.PrmName.LaserPower : SequenceManager.PrmName.BulbPower;
			SequenceManager.instance.UpdateParameter(name, Power ? 1 : 0);
		}

		private void DisableOthers()
		{
			// The other source is called with false, so it does not call back here and the pair
			// does not recurse.
			OtherSource.SetPower(false);
		}
	}
}
