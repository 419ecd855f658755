/*
 * Runs a one-time stirring sequence when otherName enters the trigger. It locks the object's drag
 * components, activates all interaction tools, invokes start and plays the spatula mix animation.
 * When the animation calls ResetValues back, it invokes end, restores rotation at once and
 * restores repositioning half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace EndothermicAndExothermicReactions84 {
public class EventGlass : MonoBehaviour {
		[SerializeField]
		string otherName;
		SpatulaMixAnmation spatulaMixAnmation;
		public UnityEvent start,end;
		ClampDragObjects clampDragObjects;
		DragGameObject dragGameObject;
		RepostionObject repostionObject;
		RotateWhenDrag rotateWhenDrag;
		bool isDone;
		void Awake () {
			spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
			clampDragObjects = GetComponent<ClampDragObjects>();
			dragGameObject = GetComponent<DragGameObject>();
			repostionObject = GetComponent<RepostionObject>();
			rotateWhenDrag = GetComponent<RotateWhenDrag>();
		}

		private void OnTriggerEnter(Collider other) {
			// isDone makes the sequence run only once, even if the trigger fires again.
			if (other.name.Equals(otherName) && !isDone) {
				isDone = true;
				spatulaMixAnmation.PlayMixAnimation(new SpatulaMixAnmation.VoidCallback(ResetValues));
				InteractionTools.instance.ActiveAll();
				dragGameObject.blockDrag = true;
				clampDragObjects.enabled = false;
				repostionObject.enabled = false;
				rotateWhenDrag.enabled = false;
				
				start.Invoke();
			}
		}
		/// <summary>
		/// Drag stays blocked and clamping stays off; only rotation and repositioning are restored.
		/// </summary>
		void ResetValues () {
			end.Invoke();
			rotateWhenDrag.enabled = true;
			StartCoroutine(EnableReposition());
		}
		IEnumerator EnableReposition () {
			// The delay is measured in scaled time.
			yield return new WaitForSeconds(0.5f);
			repostionObject.enabled = true;
		}
	}
}
