/*
 * Holds a cube's length, width and height, set in the Inspector, which RotateObject reads to fill
 * the ruler and the results table.
 */
using UnityEngine;

namespace How_do_I_determine_the_density_of_some_objects {
	public class Dimensions : MonoBehaviour {
		[SerializeField] private float _length;
		[SerializeField] private float _width;
		[SerializeField] private float _height;
		public float GetLength() => _length;
		public float GetWidth() => _width;
		public float GetHeight() => _height;
	}
}
