/*
 * Holds inspector references to fill, rotate-to-empty, emptying and solution components plus
 * effect objects. ChangeObject's body is empty, so calling it has no effect.
 */
using Template;
using UnityEngine;

namespace FreezingPointDrop_DORDEREN_13
{
	public class FillEditor : MonoBehaviour
	{
		public FillItem fillItem;
		public RotateToEmpty rotateManager;
		public EmptyFluid emptyItem;
		public GameObject fillOtherOpject;

		public FillingSolotion fillingSolution;
		public GameObject effect;
        public GameObject fillOpject;
        public GameObject activeOpject;

		public void ChangeObject()
		{
		}
	}
}
