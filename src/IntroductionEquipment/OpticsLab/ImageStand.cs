/*
 * Drives the image on the screen stand each frame from ExpManager's measurements. CurrentImage is
 * the index of the image for the powered light source; LightSource sets it through EnableImage.
 * Everything is hidden when the stands are out of order or no real image forms. Otherwise the
 * active images are scaled by the magnification and blurred by the focus error. A separate lens
 * image shows when the bulb sits inside the focal length.
 */
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{

	public class ImageStand : MonoBehaviour
	{
		public int CurrentImage;
		public ImageTexture[] Images;
		public GameObject LensImage;
		ExpManager EM;

		private void Update()
		{
			// Fetched on first use, because ExpManager sets its instance in its own Start.
			if (EM == null)
				EM = ExpManager.instance;
			// error message
			if (!EM.CorrectHolderOrder())
			{
				DisableAllImages();
				return;
			}
			// -1 means no source image is selected, so nothing is resized.
			if (CurrentImage < 0)
				return;

			float dist = EM.LensEquation();
			float dist2 = EM.LightToLensDistance();
			float focal = EM.GetLensFocal();
			
			if (focal == .0f) // no lens
			{
				// 0.5 is the size factor this script uses whenever no real image forms.
				UpdateActiveImages(.5f, 0f);
				LensImage.SetActive(false);
				return;
			}
			// if d is positive (real image) and not (NaN or zero [division by zero error])
			else if (dist2 > focal && !float.IsNaN(dist) && dist != .0f)
			{
				LensImage.SetActive(false);
				EnableCurrentImage();
				float Mgnfy = EM.MagnificationRatio();
				float focus = EM.FocusRatio();

				UpdateActiveImages(Mgnfy, focus);
			}
			else // no focus
			{
				
				UpdateActiveImages(.5f, 0f);
				DisableAllImages();
				// The lens image appears only with the bulb on and the light more than 0.02 m
				// inside the focal length; with focal 0.1, the distance must be under 0.08.
				LensImage.SetActive(dist2 < focal - .02 && 
				                    ExpManager.instance.GetCurrentLightSource() == ExpManager.LightType.Bulb && ExpManager.instance.BulbSource.Power);
			}
		}

		private void UpdateActiveImages(float mgnfy, float focus)
		{
			for (int i = 0; i < Images.Length; i++)
			{
				if (Images[i].gameObject.activeSelf)
				{
					Images[i].SetSize(mgnfy);
					Images[i].SetFocus(focus);
				}
			}
		}

		/// <summary>
		/// An inactive request or an out-of-range index clears the selection and hides every image.
		/// </summary>
		public void SetCurrentImage(int index, bool active)
		{
			if (active && index >= 0 && index < Images.Length)
				EnableImage(index, active);
			else
				UpdateImages(-1);
		}

		/// <summary>
		/// On disable, the selection falls to the partner image (index 0 for 1, 1 for 0) if that
		/// one is still shown; otherwise it becomes -1.
		/// </summary>
		public void EnableImage(int index, bool enable)
		{
			if (index < 0 || index >= Images.Length)
				return;
			Images[index].gameObject.SetActive(enable);
			if (enable)
				CurrentImage = index;
			else
			{
				if (Images[(index + 1) % 2].gameObject.activeSelf)
					CurrentImage = (index + 1) % 2;
				else
					CurrentImage = -1;
			}
				
		}

		private void UpdateImages(int current)
		{
			CurrentImage = current;
			for (int i = 0; i < Images.Length; i++)
			{
				Images[i].gameObject.SetActive(i == CurrentImage);
			}
		}
		/// <summary>
		/// Re-shows the selected image after DisableAllImages without changing the selection.
		/// </summary>
		public void EnableCurrentImage()
		{
			if (CurrentImage < 0 || CurrentImage >= Images.Length)
				return;
			if (!Images[CurrentImage].gameObject.activeSelf)
				Images[CurrentImage].gameObject.SetActive(true);
		}

		/// <summary>
		/// Leaves CurrentImage unchanged so EnableCurrentImage can restore it.
		/// </summary>
		public void DisableAllImages()
		{
			foreach (var image in Images)
				image.gameObject.SetActive(false);
		}


	}
}
