/*
 * Central state of the lens bench. Each frame it reads the local x of the light, lens and image
 * stands, turns them into ruler readings in meters and pushes them to SequenceManager. From those
 * readings it computes where the thin-lens equation puts the image, whether that image is real,
 * how large and how blurred it should look, and whether the stands are in order. ImageStand,
 * SequenceManager and the light and lens scripts reach it through the static instance, so their
 * queries see the values from the latest Update. It also switches lens colliders, the outer light
 * models and the laser beam object.
 */
using System;
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
	public class ExpManager : MonoBehaviour
	{
		/// <summary>
		/// Set by the first ExpManager to run Start; later ones leave it as it is.
		/// </summary>
		public static ExpManager instance;
		/// <summary>
		/// Half-width of the EqualWithTolerance window, in the units of the values compared (meters
		/// for ruler readings).
		/// </summary>
		public float Tolerance = 0.1f;
		/// <summary>
		/// Converts meters to the whole units RoundedEquation works in and back again; with 100
		/// these are centimeters.
		/// </summary>
		public float Unit = 100f;
		[Tooltip("Max ruler measurment, in meters")] public float RulerMax = 0.5f;
		[Tooltip("1: Same as X, -1: Opposite")] public float RulerDirection = -1f;

		[Header("Parameters")]
		public float RulerScale;

		/// <summary>
		/// Light x used in place of the light stand's position when the laser is the active source.
		/// </summary>
		[Header("Objects")] public Vector3 LaserLocalPosition;
		public LightSource LaserSource;
		public LightSource BulbSource;
		public GameObject OuterLightLaser;
		public GameObject OuterLightBulb;
		public GameObject ImageStand;
		public GameObject LensStand;
		public GameObject LightStand;
		[Header("UI")]
		public LangTable[] Tables;
		public GameObject LensDescription;
		[SerializeField]
		public Lens CurrentLens;
		public Collider[] LensList;
		private ImageStand ImageStandScript;
		[Header("Laser")] public GameObject LaserLights;

		[Header("Measurments")] private float xLight;
		[Header("Measurments")] private float xLens;
		[Header("Measurments")] private float xImage;

		public float xmLight;
		public float xmLens;
		public float xmImage;
		private int LangIdx;

		/// <summary>
		/// Written when the image lands below zero; it is only logged.
		/// </summary>
		private double NegativeImagePos;

		/// <summary>
		/// Caches the ImageStand component so SetLens can show or hide images.
		/// </summary>
		private void Start()
		{
			if (instance == null)
				instance = this;
			if (ImageStandScript == null)
				ImageStandScript = ImageStand.GetComponent<ImageStand>();
		}

		/// <summary>
		/// Positions are taken as absolute values, so a stand on either side of the origin gives
		/// the same reading. For example, local x -2 with RulerScale 10 gives 20, which becomes 0.2
		/// m.
		/// </summary>
		private void Update()
		{
			// measirements
			xLight = GetCurrentLightSource() == LightType.Laser ? LaserLocalPosition.x : LightStand.transform.localPosition.x;
			xLens = LensStand.transform.localPosition.x;
			xImage = ImageStand.transform.localPosition.x;

			// measirements in meters
			xmLight = ScaleToRuler(Mathf.Abs(xLight)) / 100f;

			xmLens = ScaleToRuler(Mathf.Abs(xLens)) / 100f;

			xmImage = ScaleToRuler(Mathf.Abs(xImage)) / 100f;

			// Runs every frame, so in AtUpdate mode SequenceManager runs Check three times per
			// frame.
			UpdatePositionParameters();
		}

		/// <summary>
		/// Returns the ruler reading, in meters, where the image should form: the lens position
		/// plus the image distance. For the bulb, the distance comes from RoundedEquation in whole
		/// units and is converted back with Unit. For the laser, the distance is the focal length
		/// itself. With no lens, or with the light within Tolerance of the focal length, it returns
		/// the lens position unchanged.
		/// </summary>
		public float LensEquation()
		{
			float result = xmLens;
			if (CurrentLens != null)
			{
				float x0 = LightToLensDistance(); // x
				float f = CurrentLens.Focal; // focal length
				float denominator = x0 - f; //  1 / f - 1 /x = 0  => x - f = 0

				if (!EqualWithTolerance(denominator, 0f))
				{
					if (GetCurrentLightSource() == LightType.Bulb)
						result += (float)(RoundedEquation(f, x0) / Unit);
					else
						result += f;

					if (result < 0)
					{
						NegativeImagePos = result;
						Debug.Log(NegativeImagePos);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Classifies the image from the same inputs as LensEquation. It returns Error with no lens
		/// and None when the object distance is within Tolerance of f. It returns Negative when the
		/// image distance comes out below zero (for the bulb, light closer than f), and Visible
		/// otherwise.
		/// </summary>
		public ImageType LensEquationImageState()
		{
			ImageType result = ImageType.Error;

			if (CurrentLens != null)
			{
				float x0 = LightToLensDistance(); // x
				float f = CurrentLens.Focal; // focal length
				float denominator = x0 - f; //  1 / f - 1 /x = 0  => x - f = 0

				if (!EqualWithTolerance(denominator, 0f))
				{
					var xm = GetCurrentLightSource() == LightType.Bulb ? (float)(RoundedEquation(f, x0) / Unit) : f;

					if (xm < 0)
					{
						NegativeImagePos = RoundedEquation(f, x0);
						result = ImageType.Negative;
					}
					else
						result = ImageType.Visible;
				}
				else
					result = ImageType.None;
			}

			return result;
		}

		/// <summary>
		/// Null removes the lens: the focal parameter is reported as 0 and all images are hidden. A
		/// lens re-shows the current image and reports its focal length.
		/// </summary>
		public void SetLens(Lens lens)
		{
			CurrentLens = lens;
			UpdateLensParameters(lens != null);
			if (lens == null)
				ImageStandScript.DisableAllImages();
			else
				ImageStandScript.EnableCurrentImage();
		}

		public float GetLensFocal()
		{
			return CurrentLens == null ? 0f : CurrentLens.Focal;
		}

		public float ScaleToRuler(float x)
		{
			return x * RulerScale;
		}

		/// <summary>
		/// Flips by RulerDirection before clamping. With direction -1, a value of -30 becomes 30,
		/// which is then held between 0 and RulerMax*unit (50 with 0.5 and 100).
		/// </summary>
		public float ClampToRuler(float x, float unit)
		{
			return Mathf.Clamp(RulerDirection * x, 0f, RulerMax * unit);
		}

		/// <summary>
		/// Same flip as ClampToRuler, but it tests instead of clamping; both bounds are inclusive.
		/// </summary>
		public bool IsWithinRuler(float localX)
		{
			float xm = ScaleToRuler(localX);
			xm *= RulerDirection;
			return xm >= 0f && xm <= RulerMax * Unit;
		}

		/// <summary>
		/// Inclusive band: with Tolerance 0.1 and target 0.2, any x from 0.1 through 0.3 passes.
		/// </summary>
		public bool EqualWithTolerance(float x, float target)
		{
			float tolerance = Tolerance;
			return x <= (target + tolerance) && x >= (target - tolerance);
		}

		/// <summary>
		/// True when the expected image falls at or before zero, lies past RulerMax, or is not
		/// classed Visible. SequenceManager uses this for instructions 9 and 10.
		/// </summary>
		public bool ImageNotVisible()
		{
			float result = LensEquation();
			ImageType state = LensEquationImageState();
			return result <= 0f || result > instance.RulerMax || state != ImageType.Visible;
		}

		/// <summary>
		/// True when the image stand reading lies within Tolerance of where LensEquation places the
		/// image.
		/// </summary>
		public bool ImageAtCorrectPosition()
		{
			float a = xmImage;
			float f = LensEquation();
			return EqualWithTolerance(a, f);
		}

		/// <summary>
		/// Uses raw local x, not ruler readings: the light must have the largest x and the image
		/// stand the smallest.
		/// </summary>
		public bool CorrectHolderOrder()
		{
			return xLight > xLens && xLens > xImage;
		}

		//distance between lens and camera
		public float ImageToLensDistance()
		{
			return Mathf.Abs(Mathf.Abs(xmLens) - Mathf.Abs(xmImage));
		}

		/// <summary>
		/// Object distance used by the lens equation, in meters.
		/// </summary>
		public float LightToLensDistance()
		{
			return Mathf.Abs(Mathf.Abs(xmLight) - Mathf.Abs(xmLens));
		}

		/// <summary>
		/// Image distance over object distance, or 1 with no lens; ImageStand uses it to scale the
		/// image.
		/// </summary>
		public float MagnificationRatio()
		{
			return GetLensFocal() == 0f ? 1f : (ImageToLensDistance() / LightToLensDistance());
		}

		/// <summary>
		/// Distance between the image stand and the computed image, used as the blur amount. It is
		/// 0 with no lens, so the image stays sharp.
		/// </summary>
		public float FocusRatio()
		{
			return GetLensFocal() == 0f ? 0f : Mathf.Abs(Mathf.Abs(xmImage) - LensEquation());
		}

		/// <summary>
		/// Converts local x into a whole ruler reading in units; for example, a clamped 23.6 rounds
		/// to 24.
		/// </summary>
		public int LensStandRealPosition(float localX)
		{
			float scaled = ScaleToRuler(localX);
			float clamped = ClampToRuler(scaled, Unit);
			return Round(Mathf.Abs(clamped));
		}
		public void SetLensDescActive(bool active)
		{
			if(LensDescription != null)
				LensDescription.SetActive(active);
		}

		/// <summary>
		/// The bulb takes priority when both sources report power.
		/// </summary>
		public LightType GetCurrentLightSource()
		{
			return BulbSource.Power ? LightType.Bulb : LaserSource.Power ? LightType.Laser : LightType.None;
		}

		private void UpdatePositionParameters()
		{
			SequenceManager.instance.UpdateParameter(SequenceManager.PrmName.ImagePosition, xmImage);
			SequenceManager.instance.UpdateParameter(SequenceManager.PrmName.LensPosition, xmLens);
			SequenceManager.instance.UpdateParameter(SequenceManager.PrmName.LightPosition, xmLight);
		}

		private void UpdateLensParameters(bool active)
		{
			SequenceManager.instance.UpdateParameter(
				SequenceManager.PrmName.LensFocal, active ? GetLensFocal() : 0f);
		}


		public void EnableAllLens(bool enable)
		{
			foreach (var lens in LensList)
			{
				lens.enabled = enable;
			}
		}

		/// <summary>
		/// With enable true, shows only the outer model matching the active source, or neither if
		/// no source is on. With false, it hides both.
		/// </summary>
		public void EnableOuterLight(bool enable)
		{
			LightType ty = GetCurrentLightSource();

			if (enable)
			{
				if (ty == LightType.Bulb)
				{
					OuterLightLaser.SetActive(false);
					OuterLightBulb.SetActive(true);
				}
				else if (ty == LightType.Laser)
				{
					OuterLightLaser.SetActive(true);
					OuterLightBulb.SetActive(false);
				}
				else if (ty == LightType.None)
				{
					OuterLightLaser.SetActive(false);
					OuterLightBulb.SetActive(false);
				}
			}
			else
			{
				OuterLightLaser.SetActive(false);
				OuterLightBulb.SetActive(false);
			}
		}

		/// <summary>
		/// Hides the laser beam object; LensStand calls this when the first lens is placed.
		/// </summary>
		public void SetLaserImage()
		{
			LaserLights.SetActive(false);
		}

		/// <summary>
		/// Mathf.Round sends halves to the even neighbour, so 2.5 gives 2.
		/// </summary>
		public int Round(float x)
		{
			return Mathf.RoundToInt(Mathf.Round(x));
		}

		/// <summary>
		/// Thin-lens image distance v = f*x/(x-f) in whole units. The inputs are rounded first and
		/// the division is integer, so the result is truncated. For example, f 0.1 m and x0 0.3 m
		/// give 10*30/20 = 15, or 0.15 m; x0 0.25 gives 250/15 = 16. When x is below f, the result
		/// is negative.
		/// </summary>
		public double RoundedEquation(float f, float x0)
		{
			int f0 = Round(f * Unit);
			int x = Round(x0 * Unit);
			return f0 * x / (x - f0);
		}

		#region UI

		/// <summary>
		/// One entry of Tables, holding a Table per language slot.
		/// </summary>
		[System.Serializable]
		public struct LangTable
		{
			public Table[] Language;
		}

		public enum LightType
		{
			Laser,
			Bulb,
			None
		}

		/// <summary>
		/// Result type of LensEquationImageState.
		/// </summary>
		public enum ImageType
		{
			Visible,
			Negative,
			None,
			Error
		}

		#endregion
	}
}
