/*
 * Lists the ingredient types a plate accepts at one stacking position.
 */
using UnityEngine;

namespace ObservingLimiting
{
    [System.Serializable]
    public class StackRules
    {
        public IngredientsData.Components[] sandwichIngredients;
        public int indexStep;
        public bool isIngredientsFill;
        public int remainingIngredients;
    }
}
