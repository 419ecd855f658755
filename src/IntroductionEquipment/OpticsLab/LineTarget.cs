/*
 * Draws a line from Origin. Each frame its second point keeps Origin's y and z and takes its x
 * from LastTargetPosition.
 */
using UnityEngine;
using Template;

namespace Shadow_characteristics_convex_lens
{
	public class LineTarget : MonoBehaviour
	{
		public GameObject Origin;
		public GameObject Target;
		public LensStand Obstacle;
		public LineRenderer LineRenderer;

		private Vector3 LastTargetPosition;

		void Start()
		{
			LineRenderer.SetPosition(0, Origin.transform.position);
		}
		void Update()
		{
			Vector3 tempTg = Origin.transform.position;
			tempTg.x = LastTargetPosition.x;
			LineRenderer.SetPosition(1, tempTg);
		}
	}
}
