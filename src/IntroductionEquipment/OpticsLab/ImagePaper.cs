/*
 * Resizes a UI rectangle between a shrunk and an enlarged copy of its starting size.
 */
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
	public class ImagePaper : MonoBehaviour
	{
		[SerializeField]
		private RectTransform Rect;

		private float OriginalWidth;
		private float OriginalHeight;
		private float MinWidth;
		private float MinHeight;
		private float MaxWidth;
		private float MaxHeight;

		public float MinifyFactor;
		public float MagnifyFactor;

		/// <summary>
		/// The limits are fixed here from the starting size, so changing MinifyFactor or
		/// MagnifyFactor later has no effect.
		/// </summary>
		void Start()
		{
			if (Rect == null)
				Rect = GetComponent<RectTransform>();
			OriginalWidth = Rect.rect.width;
			OriginalHeight = Rect.rect.height;
			MinWidth = OriginalWidth * MinifyFactor;
			MinHeight = OriginalHeight * MinifyFactor;
			MaxWidth = OriginalWidth * MagnifyFactor;
			MaxHeight = OriginalHeight * MagnifyFactor;
		}

		/// <summary>
		/// factor is halved before the lerp, so 0 gives the minimum size, 1 the midpoint and 2 the
		/// maximum. Mathf.Lerp clamps anything outside that range.
		/// </summary>
		public void SetSize(float factor)
		{
			float sizeX = 0f;
			float sizeY = 0f;
			sizeX = Mathf.Lerp(MinWidth, MaxWidth, factor / 2f);
			sizeY = Mathf.Lerp(MinHeight, MaxHeight, factor / 2f);

			Rect.sizeDelta = new Vector2(sizeX, sizeY);
		}


		public void SetFocus(float factor)
		{
		}
	}
}
