/*
 * Marks a draggable lens. It carries a focal length, which ExpManager compares with meter
 * distances, and a column index into the quiz tables.
 */
using UnityEngine;
using Template;

namespace Shadow_characteristics_convex_lens
{
	public class Lens : MonoBehaviour
	{
		public float Focal;
		[Tooltip("Index in the quiz tables")]
		public int TableColumn;

		private Vector3 OriginalPos;
		private Transform OriginalParent;
		private DragGameObject DragScript;

		// Start is called before the first frame update
		void Start()
		{
			// Records the starting parent and local position.
			OriginalParent = transform.parent;
			OriginalPos = transform.localPosition;
			DragScript = GetComponent<DragGameObject>();
		}
		public void ReturnToOriginalPos()
		{
		}
	}
}
