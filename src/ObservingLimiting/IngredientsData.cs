/*
 * Tags a draggable object with its sandwich ingredient type, which StackManager checks.
 */
using UnityEngine;

namespace ObservingLimiting
{
    public class IngredientsData : MonoBehaviour
    {
        public enum Components { Toast, Meat, Cheese }
        public Components sandwichIngredients;
    }
}
