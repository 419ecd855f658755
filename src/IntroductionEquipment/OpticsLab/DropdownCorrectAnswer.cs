/*
 * Holds the dropdown option index that counts as the correct answer.
 */
using UnityEngine;
using Shadow_characteristics_convex_lens;

namespace Shadow_characteristics_convex_lens
{
	public class DropdownCorrectAnswer : MonoBehaviour
	{
		public int correcIndex;
	}
}
