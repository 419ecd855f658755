/*
 * On a click after canFold has been set, folds the filter paper by swapping in the folded mesh,
 * setting an absolute rotation and replacing soul with newSoul.
 */
using Template;
using UnityEngine;

namespace EndothermicAndExothermicReactions84 {
public class FilterPaperFolde : MonoBehaviour {
		public Mesh filterPaperFolded;
		public Vector3 rotateAngle;
		public GameObject soul, newSoul;
		public bool canFold;
		bool fold;

		void OnMouseDown () {
			if (canFold) {
				// fold keeps later clicks from repeating the swap.
				if (!fold) {
					fold = true;
					GetComponent<MeshFilter>().mesh = filterPaperFolded;
					transform.eulerAngles = rotateAngle;
					soul.SetActive(false);
					newSoul.SetActive(true);
				}
			}
		}
	}
}
