/*
 * Scales an image mesh and its spotlight by a magnification factor and blurs it by a focus error.
 */
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
	// represents an image texture mesh or plane
	public class ImageTexture : MonoBehaviour
	{
		[SerializeField]
		public float OriginalScale;
		public Vector3 MinScale;
		public Vector3 MaxScale;
		public bool ScaleX;
		public bool ScaleY;
		public bool ScaleZ;

		private MeshRenderer BlurMaterial;

		public float BlurScale;
		public float BlurMax;

		public float LightScale = 1f;

		[Header("Light")]
		public Light SpotLight;
		public float OriginalLightAngle;
		public float MinLightAngle;
		public float MaxLightAngle;

		/// <summary>
		/// MaxLightAngle grows with MaxScale.x relative to OriginalScale. With an original angle of
		/// 30, OriginalScale 1 and MaxScale.x 2, it becomes MinLightAngle + 60*LightScale.
		/// </summary>
		private void Awake()
		{
			OriginalLightAngle = SpotLight.spotAngle;
			MaxLightAngle = MinLightAngle + LightScale * (OriginalLightAngle / (OriginalScale / MaxScale.x));
			BlurMaterial = GetComponent<MeshRenderer>();
		}

		/// <summary>
		/// Only the axes flagged ScaleX/Y/Z change. Each becomes factor*OriginalScale clamped to
		/// its min and max; for example, factor 0.5 with OriginalScale 2 gives 1.
		/// </summary>
		public void SetSize(float factor)
		{
			float scaleFactor = factor * OriginalScale;

			float xx = ScaleX ? Mathf.Clamp(scaleFactor, MinScale.x, MaxScale.x) : transform.localScale.x;

			float yy = ScaleY ? Mathf.Clamp(scaleFactor, MinScale.y, MaxScale.y) : transform.localScale.y;

			float zz = ScaleZ ? Mathf.Clamp(scaleFactor, MinScale.z, MaxScale.z) : transform.localScale.z;

			transform.localScale = new Vector3(xx, yy, zz);

			SpotLight.spotAngle = Mathf.Clamp(factor * OriginalLightAngle, MinLightAngle, MaxLightAngle);
		}


		/// <summary>
		/// Writes the blur to the _Size property of the second shared material, which changes that
		/// material for every renderer using it.
		/// </summary>
		public void SetFocus(float factor)
		{
			float blur = Mathf.Clamp(factor * BlurScale, 0f, BlurMax);
			BlurMaterial.sharedMaterials[1]?.SetFloat("_Size", blur);
		}
	}
}
