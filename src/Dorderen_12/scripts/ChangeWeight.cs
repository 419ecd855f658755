/*
 * Lets an event overwrite the weight value held on a CalculateWeight.Weight with the float passed
 * in.
 */
using UnityEngine;

using Template;
using CalculateWeight;
using Weight = CalculateWeight.Weight;
namespace PopcornPressure_DORDEREN_12
{
	public class ChangeWeight : MonoBehaviour
	{
		public Weight weight;

        public void Changer(float newWeight)
        {
            weight.weight = newWeight;
        }
    }
}
