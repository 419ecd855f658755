/*
 * Holds the coloured flame gradient and the flame's starting gradient, which OtherMetals and
 * SaltStep read in Start.
 */
using UnityEngine;
namespace VariationMetals
{
	public class FireColor : MonoBehaviour
	{
		//variable
		public Gradient gradientColorKeys;
		public Gradient initColor;
	}
}
