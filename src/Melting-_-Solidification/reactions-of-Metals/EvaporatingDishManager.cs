/*
 * Shared instance that dishes, flames, blend effects and litmus papers report to. Each check
 * counts its list and acts only when every element has its flag set. All dishes filled completes
 * step 3, all flames played completes step 4, all blends filled completes step 5 and enables step
 * switching, and all dishes with paper shows the table button.
 */
using Template;
using UnityEngine;

namespace ReactionsOfMetal
{

	public class EvaporatingDishManager : MonoBehaviour
	{
		public static EvaporatingDishManager instance;
		bool complete;
		[SerializeField]
		EvaporatingDish[] evaporatingDishes;
		[SerializeField]
		FlameEffect[] flameEffects;
		[SerializeField]
		BlendEffect[] blendEffects;

		private void Awake ()
		{
			// The first instance to wake is kept, and later ones leave the static reference
			// unchanged.
			if ( instance == null )
				instance = this;

		}

		public void CheckIfFillEveryDish ()
		{
			int count = 0;
			for ( int i = 0; i < evaporatingDishes.Length; i++ )
			{
				if ( evaporatingDishes[i].isFilled )
					count++;
			}
			if ( count == evaporatingDishes.Length )
			{
				StepsOrderTemplate.instance.SetStepCompleted (3);
			}
		}

		public void CheckifFinishEffect ()
		{
			int count = 0;
			// complete makes step 4 finish only once, however many flames report afterwards.
			if ( !complete )
			{
				for ( int i = 0; i < flameEffects.Length; i++ )
				{
					if ( flameEffects[i].effectPlayed )
						count++;
				}
				if ( count == flameEffects.Length )
				{
					StepsOrderTemplate.instance.SetStepCompleted (4);
					complete = true;
				}
			}
		}

		public void CheckIfFinishedBlendEffect ()
		{
			int count = 0;
			for ( int i = 0; i < blendEffects.Length; i++ )
			{
				if ( blendEffects[i].filled )
					count++;
			}
			if ( count == blendEffects.Length )
			{
				StepsOrderTemplate.instance.SetStepCompleted (5);
				
				if ( EventsManager.instance )
				{
					EventsManager.instance.EnableSwitchStepsOrder ();
				}
			}
		}

		public void CheckIfhavePaper ()
		{
			int count = 0;

			for ( int i = 0; i < evaporatingDishes.Length; i++ )
			{
				if ( evaporatingDishes[i].havePaper )
					count++;

			}
			if ( count == evaporatingDishes.Length )
			{
				UiRefernce.instance.ShowTableButton ();
			}
		}
	}
}
