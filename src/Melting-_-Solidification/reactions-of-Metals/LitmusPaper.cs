/*
 * Lays the paper into the first evaporating dish it touches that has none. It marks the dish as
 * papered, stops dragging and repositioning, then moves the paper to the dish's paper placeholder
 * in 0.5 s, rotates it there in 1 s and tints it over 0.5 s. After that the dish's box collider is
 * turned off.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace ReactionsOfMetal
{

	public class LitmusPaper : MonoBehaviour
	{
		[SerializeField]
		Color colorTOChange;
		[SerializeField]
		Renderer renderer;
		DragGameObject dragGameObject;
		RepostionObject repostionObject;

		private void Awake ()
		{
			dragGameObject = GetComponent<DragGameObject> ();
			repostionObject = GetComponent<RepostionObject> ();
		}

		private void OnTriggerEnter ( Collider other )
		{
			EvaporatingDish evaporatingDish = other.GetComponent<EvaporatingDish> ();
			if ( evaporatingDish == null )
				return;
			if ( evaporatingDish.havePaper )
				return;

			// This flag is set before the animation, so a second paper entering the same dish
			// returns early.
			evaporatingDish.havePaper = true;

			dragGameObject.blockDrag = true;
			repostionObject.enabled = false;
			GetComponent<ObjectHight> ().enabled = false;

			Transform placeHolder = evaporatingDish.paperPlaceHolder;
			Sequence mySequence = DOTween.Sequence ();
			mySequence.Append (transform.DOMove (placeHolder.position, 0.5f));
			mySequence.Append (transform.DORotate (placeHolder.rotation.eulerAngles, 1));
			mySequence.OnComplete (() =>
			{
				renderer.material.DOColor (colorTOChange, 0.5f).OnComplete (() =>
				  {
					  other.GetComponent<BoxCollider> ().enabled = false;

				  });
			  });
			EvaporatingDishManager.instance.CheckIfhavePaper ();
		}
	}
}
