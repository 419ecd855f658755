/*
 * Takes items from tongs and places each one on its allowed spot. When tongs holding an object
 * enter, the object becomes currentObject and is matched by name against allowedMateriel entries
 * not yet filled. A match snaps it to that entry's placeholder, parents it there, empties the
 * tongs and counts it. Once the count equals the number of entries, the dish is filled and the
 * manager checks all dishes.
 */
using System;
using Template;
using UnityEngine;

namespace ReactionsOfMetal
{
	[System.Serializable]
	public class AllowedMateriel
	{
		public string name;
		public bool isIn;
		public Transform placeHolder;
	}
	public class EvaporatingDish : MonoBehaviour
	{
		public bool havePaper;
		public Transform waterPosRef;
		public Transform paperPlaceHolder;
		[SerializeField]
		Transform placeHolders;
		[SerializeField]
		AllowedMateriel[] allowedMateriel;
		int index;
		Tongs tongs;
		public GameObject plate, ashModel;
		public GameObject currentObject;
		public int itemsInDish;
		public bool isFilled;

		private void OnTriggerEnter ( Collider other )
		{
			tongs = other.GetComponent<Tongs> ();

			if ( tongs == null )
				return;

			if ( tongs.haveAnObject )
			{
				// currentObject is set before matching, so it holds the held object even when no
				// entry accepts it; FlameEffect later hides this object.
				Transform currentObjectTemp = tongs.currentHoldingObject;
				currentObject = currentObjectTemp.gameObject;
				AlignItem (currentObjectTemp);
			}
		}

		void AlignItem ( Transform item )
		{
			if ( item == null )
				return;

			foreach ( var data in allowedMateriel )
			{
				if ( data.name == item.name && ( data.isIn == false ) )
				{
					item.position = data.placeHolder.position;
					item.parent = data.placeHolder;
					data.isIn = true;
					tongs.haveAnObject = false;
					tongs.ResetTongs ();
					tongs.currentHoldingObject = null;
					tongs = null;
					itemsInDish++;
					plate.GetComponent<HighlightObject> ().activeRules[0].objectStatus[0].isActive = true;
				}
			}
			if ( itemsInDish == allowedMateriel.Length )
			{
				isFilled = true;
				EvaporatingDishManager.instance.CheckIfFillEveryDish ();
			}
		}

	}
}
