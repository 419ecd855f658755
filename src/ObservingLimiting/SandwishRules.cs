/*
 * Sets how many of one ingredient a plate still accepts.
 */
using UnityEngine;

namespace ObservingLimiting
{
    [System.Serializable]
    public class SandwishRules
    {
        public IngredientsData.Components sandwichIngredients;
        /// <summary>
        /// StackManager decrements this on each accepted item.
        /// </summary>
        public int count;
    }
}
