using UnityEngine;
using Template;

namespace Shadow_characteristics_convex_lens
{
	public class PreviewManager : MonoBehaviour
	{
		public GameObject[] PreviewItems;
		public DragGameObject[] DraggableItems;

		// Update is called once per frame
		void Update()
		{
			// whenever an element is dragged, turn on the preview items
			for (int i = 0; i < DraggableItems.Length; i++)
			{
				// Any single dragged item is enough to show the previews.
				if (DraggableItems[i].isDraging)
				{
					SetPreviewActive(true);
					return;
				}
			}
			SetPreviewActive(false);
		}

		private void SetPreviewActive(bool active)
		{
			// The first two entries are per-language items picked by LanguageIndex; entries from
			// index 2 on are shared.
			PreviewItems[SettingsManager.instance.LanguageIndex].SetActive(active);
			for (int i = 2; i < PreviewItems.Length; i++)
				PreviewItems[i].SetActive(active);
		}
	}
}
