/*
 * Lowers this object's fill when the named cylinder enters its trigger, at most twice and only if
 * isDecreaseTowTimes is set.
 */
using Template;
using UnityEngine;

namespace EndothermicAndExothermicReactions84 {
public class EventAfterCylinder : MonoBehaviour {
		int times = 1;
		[SerializeField]
		GameObject cylinder;
		[SerializeField]
		bool isDecreaseTowTimes;

		void OnTriggerEnter (Collider other) {
			if (other.name.Equals(cylinder.name) && times <=2&&isDecreaseTowTimes) {
				if (cylinder.GetComponent<FillingSolotion>().currentFill >= 0) {
					// times starts at 1, so the first decrease is 80 and the second is 60; after
					// that times is 3 and the check blocks any further decrease.
					GetComponent<FillingSolotion>().Decrease(100-20*times++);
				}
			}
		}
	}


}
