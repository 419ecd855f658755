using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Template;

namespace ObservingLimiting
{
	/// <summary>
	/// it take care of plate like if it correct or unMatched
	/// </summary>
	public class StackManager : MonoBehaviour
	{
		[Header("Inspector Values")]
		public int index;
		public bool sandwichIsReady;
		public bool canAdd;
		public List<Transform> placeHolders;
		public SandwishRules[] sandwishRules;
		public List<StackRules> ingredientsRules;
		public List<GameObject> sandwich;
		public GameObject[] plates, doneSandwiches;

		/// <summary>
		/// The piece is snapped to placeHolders[index] and locked. index reaches 6, so placeHolders
		/// needs at least 6 entries.
		/// </summary>
		void SetObjectPosition(GameObject other)
		{

			other.GetComponent<DragGameObject>().blockDrag = true;
			other.GetComponent<RepostionObject>().enabled = false;
			other.GetComponent<ClampDragObjects>().enabled = false;
			other.transform.position = placeHolders[index].transform.position;
			index++;
			sandwich.Add(other);
		}
		/// <summary>
		/// this function is for clear the plate 
		/// after the sandwish is ready 
		/// </summary>
		void ClearPlates()
		{
			foreach (var item in sandwich)
			{
				item.SetActive(false);
			}

			// sandwichIsReady is read and cleared by SandwichManager. sandwishRules counts are not
			// restored here.
			sandwichIsReady = true;
			index = 0;
		}
		private void OnTriggerEnter(Collider other)
		{
			if (CheckType(other.gameObject))
			{
				SetObjectPosition(other.gameObject);
			}
			// Checked on every entry, including rejected ones. Six placed pieces finish a
			// sandwich.
			if (index >= 6)
			{
				ClearPlates();
			}
		}
		/// <summary>
		/// checking the items which are colliding with plate
		/// </summary>
		bool CheckType(GameObject game)
		{
			IngredientsData data = game.GetComponent<IngredientsData>();
			if (data == null)
				return false;
			// && short-circuits, so IsAddAble, which consumes a count, runs only when the type
			// fits the current slot.
			if (IsAccessRule(data.sandwichIngredients) && IsAddAble(data.sandwichIngredients))
				return true;
			else
				return false;
		}
		bool IsAccessRule(IngredientsData.Components components)
		{
			// ingredientsRules[index] lists the types allowed in slot index, so ingredientsRules
			// needs an entry per slot.
			for (int i = 0; i < ingredientsRules[index].sandwichIngredients.Length; i++)
			{
				if (ingredientsRules[index].sandwichIngredients[i] == components)
				{
					return true;
				}
				else
				{
					canAdd = false;
				}

			}
			return false;
		}
		/// <summary>
		/// this function will decrease by one in every that item has added to plate
		/// </summary>
		bool IsAddAble(IngredientsData.Components components)
		{
			// The first rule with a matching type and a positive count consumes one piece.
			for (int i = 0; i < sandwishRules.Length; i++)
			{

				//add to stack is is less then sandwihses counter
				if (components == sandwishRules[i].sandwichIngredients && sandwishRules[i].count > 0)
				{
					sandwishRules[i].count--;
					canAdd = true;
					return canAdd;
				}

			}
			return false;
		}
	}
}
