/*
 * Swaps the first material of a renderer for one picked from a list.
 */
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
	public class LaserMaterial : MonoBehaviour
	{
		public Material[] materials;
		public Renderer renderer;
		public void SetLaserMaterial(int idx)
		{
			// Renderer.materials returns a copy, so the edited array must be assigned back.
			Material[] current = renderer.materials;
			current[0] = materials[idx];
			renderer.materials = current;
		}
	}
}
