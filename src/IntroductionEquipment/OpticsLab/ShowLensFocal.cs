/*
 * Writes the linked lens's focal length times 100 into a UI Text once at start, so 0.15 shows as
 * 15. With no lens set, it writes UnknownSymbol.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shadow_characteristics_convex_lens
{
	public class ShowLensFocal : MonoBehaviour
	{
		public Lens Lens;
		public string UnknownSymbol = "?";
		private Text Text;

		private void Start()
		{
			if (!Text)
				Text = GetComponent<Text>();

			if (Lens)
				Text.text = (Lens.Focal * 100).ToString();
			else
				Text.text = UnknownSymbol;
		}
	}
}
