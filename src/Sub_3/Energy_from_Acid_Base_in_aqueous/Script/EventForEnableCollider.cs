/*
 * When the object named otherName enters the trigger, turns this object's BoxCollider off and the
 * glass collider on, then invokes doAfterCollision.
 */
using UnityEngine;
using UnityEngine.Events;
namespace EndothermicAndExothermicReactions84 {
public class EventForEnableCollider : MonoBehaviour {
		public UnityEvent doAfterCollision;
		[SerializeField]
		string otherName;
		[SerializeField]
		BoxCollider boxColliderGlass;
		BoxCollider boxCollider;

		void Awake () {
			boxCollider = GetComponent<BoxCollider>();
		}

		void OnTriggerEnter (Collider other) {
			if (other.name.Equals(otherName)) {
				// Either collider may be absent; disabling this one stops further trigger calls
				// through it.
				if (boxCollider) {
					boxCollider.enabled = false;
				}
				if (boxColliderGlass) {
					boxColliderGlass.enabled = true;
				}
				doAfterCollision.Invoke();

			}
		}
	}
}
