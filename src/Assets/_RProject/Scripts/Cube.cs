/*
 * Per-cube state: a display name plus flags that gate weighing and measuring.
 */
using UnityEngine;

namespace How_do_I_determine_the_density_of_some_objects {
	public class Cube : MonoBehaviour {

		public string name;
		public bool isWeighted;
		public bool canWeight;

		public bool canGetDimensions;
		
	}
}
