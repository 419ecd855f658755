/*
 * Sets blockDrag to true or false on every tool in otherTools, so callers can freeze or release
 * all of them with one call.
 */
using Template;
using UnityEngine;

namespace VariationMetals
{
	public class BlockOtherTools : MonoBehaviour
	{
		//variable
		public DragGameObject[] otherTools;

		//action
		public void BlockUsingTools()
        {
			foreach (DragGameObject tool in otherTools)
            {
				tool.blockDrag = true;
            }
        }
		public void UnBlockUsingTools()
		{
			foreach (DragGameObject tool in otherTools)
			{
				tool.blockDrag = false;
			}
		}
	}
}
