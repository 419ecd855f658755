/*
 * Decides whether the learner may move on from the current instruction. Other scripts push named
 * values through UpdateParameter, and Check reads them together with ExpManager's live distances
 * to set next. On failure it shows a localized robot hint for the first unmet condition. Checks
 * run every CheckInterval seconds from Start, on each parameter update in AtUpdate mode, or only
 * on direct calls in DirectCall mode. Instruction 5 switches to DirectCall once the bulb is on.
 */
using UnityEngine;
using System.Collections;
using Template;
using Shadow_characteristics_convex_lens;
using System.Collections.Generic;

namespace Shadow_characteristics_convex_lens
{
	// does sequence, message and other events
	public class SequenceManager : MonoBehaviour
	{
		/// <summary>
		/// Set by the first instance to run Start.
		/// </summary>
		public static SequenceManager instance;
		/// <summary>
		/// Result of the latest Check; RecordButton reads it.
		/// </summary>
		public bool next;
		public CheckType CheckingType;
		private bool PeriodicRunning = false;
		public Template.MessageRobot[] Robot;
		public DragIndicator dragIndicator;

		/// <summary>
		/// The names double as message keys: GetErrorMessage returns them and ShowRobotMessage
		/// prefixes "Robot".
		/// </summary>
		private enum ErrorMessage
		{
			Lens = 0,
			Power = 1,
			Light = 2,
			Image = 3,
			None = 4,
		}

		[Header("Condition Parameters")]
		private Dictionary<PrmName, float> Params;
		public enum PrmName
		{
			ImagePosition,
			LensPlaced,
			LensPosition,
			LensFocal,
			Lens15Done,
			Lens20Done,
			Lens22Done,
			LaserPower,
			BulbPower,
			LightPosition,
			NegativeImage
		}
		// delay before each check
		public float CheckInterval = 3f;

		/// <summary>
		/// Built once in Start, so later edits to CheckInterval are ignored.
		/// </summary>
		private WaitForSeconds wait;
		private int LangIdx;

		private void Start()
		{
			if (instance == null)
				instance = this;
			Params = new Dictionary<PrmName, float>();
			wait = new WaitForSeconds(CheckInterval);
			// Checking starts in Periodic mode.
			ChangeCheckType(CheckType.Periodic);
		}

		/// <summary>
		/// Stores the newest value for name; in AtUpdate mode every call runs a full Check.
		/// </summary>
		public void UpdateParameter(PrmName name, float value)
		{
			if (!Params.ContainsKey(name))
				Params.Add(name, .0f);
			Params[name] = value;
			if (CheckingType == CheckType.AtUpdate)
				Check();
		}

		/// <summary>
		/// Instruction 5 passes once the bulb reports 1. Instructions 6 to 10 each need four
		/// things: a lens (focal above 0), the bulb on, and the light at the required distance
		/// relative to f and 2f. They also need an image condition: for 6 to 8 the screen must sit
		/// where the equation puts the image, and for 9 and 10 the image must not be visible.
		/// </summary>
		public void Check()
		{
			LangIdx = SettingsManager.instance.LanguageIndex;
			int ci = ListInstructionsManager.instance.currentIndex;
			bool power = false;
			bool lens = false;
			bool light = false;
			bool image = false;

			float lensDist = ExpManager.instance.LightToLensDistance();
			float focal = ExpManager.instance.GetLensFocal();
			// Twice the focal length, the 2f mark.
			float focus = focal * 2;
			if (ci == 5)
			{
				if (CheckAllParamsExist(PrmName.BulbPower))
				{
					next = Params[PrmName.BulbPower] == 1f;
					// Leaving Periodic ends the timed checks once instruction 5 is passed.
					if (next)
						ChangeCheckType(CheckType.DirectCall);
				}
			}
			else if (ci >= 6 && ci <= 10)
			{
				if (CheckAllParamsExist(PrmName.LightPosition, PrmName.LensPosition, 
					PrmName.LensFocal, PrmName.BulbPower))
				{
					power = Params[PrmName.BulbPower] == 1f;
					lens = focal > 0;
					if (power)
					{
						image = ci < 9 ? ExpManager.instance.ImageAtCorrectPosition()
							: ExpManager.instance.ImageNotVisible();
						// Requires the light beyond 2f and outside the Tolerance band. With focal
						// 0.1 and Tolerance 0.1, a distance of 0.25 fails (it is within 0.1 of
						// 0.2) and 0.35 passes.
						if (ci == 6)
							light = lensDist > focus && !ExpManager.instance.EqualWithTolerance(lensDist, focus);
						else if (ci == 7) // x = 2f
							light = ExpManager.instance.EqualWithTolerance(lensDist, focus);
						else if (ci == 8) // f < x < 2f
							light = lensDist < focus && lensDist > focal && !ExpManager.instance.EqualWithTolerance(lensDist, focus)
								&& !ExpManager.instance.EqualWithTolerance(lensDist, focal);
						else if (ci == 9) // x = f
							light = ExpManager.instance.EqualWithTolerance(lensDist, focal);
						else if (ci == 10) // x < f
						{
							light = lensDist < focal && !ExpManager.instance.EqualWithTolerance(lensDist, focal);
							print(lensDist);
							print(focal);
						}
					}
				}
				// CheckAllTrue also shows the robot hint when a condition fails.
				next = CheckAllTrue(lens, power, light, image);
				if (!next && !(!light & lens & power))
				{
					GetErrorMessage(lens, power, light, image);
				}
			}
		}

		/// <summary>
		/// True only when every listed name has been reported at least once; an empty list gives
		/// true.
		/// </summary>
		private bool CheckAllParamsExist(params PrmName[] names)
		{
			bool result = true;
			foreach (var name in names)
				result &= Params.ContainsKey(name);
			return result;
		}

		private void ChangeCheckType(CheckType type)
		{
			CheckingType = type;
			EnablePeriodicCheck(CheckingType == CheckType.Periodic);
			print(CheckingType);
		}

		/// <summary>
		/// Acts only on a real change, so repeated calls with the same flag start no extra
		/// coroutine.
		/// </summary>
		private void EnablePeriodicCheck(bool enable)
		{
			if (enable != PeriodicRunning)
			{
				PeriodicRunning = enable;
				if (PeriodicRunning)
					StartCoroutine(PeriodicCheck());
				else
					StopCoroutine(PeriodicCheck());
			}
		}

		/// <summary>
		/// Waits CheckInterval, runs Check, and reschedules itself only while still Periodic, so
		/// changing the type ends the chain after the pending wait.
		/// </summary>
		private IEnumerator PeriodicCheck()
		{
			yield return wait;
			Check();
			if (CheckingType == CheckType.Periodic)
				StartCoroutine(PeriodicCheck());
		}

		/// <summary>
		/// Shows nothing unless three things hold: the robot for the language is active, the key
		/// "Robot"+msg has a translation (the lookup differs from the key), and dragIndicator
		/// reports a drag. The hint stays for 7 seconds.
		/// </summary>
		private void ShowRobotMessage(string msg)
		{
			if (Robot[LangIdx].gameObject.activeSelf && Robot[LangIdx].gameObject.activeInHierarchy)
			{
				LangIdx = SettingsManager.instance.LanguageIndex;
				string langMsg = "Robot" + msg;
				string meaning = AutoLocalization.LanguageManager.instance.GetMeaningWithoutFix(langMsg);
				if (langMsg != meaning && dragIndicator.isDragged == true)
				{
					Robot[LangIdx].ShowTextMessageWithSizeEXPType(meaning, false, 
						7f, MessageSize.Samll, ExpiremntType.Instruction);
				}
			}
		}

		/// <summary>
		/// Hints are shown only for failed checks.
		/// </summary>
		private void CheckRecord(bool next, string msg)
		{
			if (next)
				return;
			ShowRobotMessage(msg);
		}

		private bool CheckAllTrue(bool Lens, bool Power, bool Light, bool Image)
		{
			bool res;
			string msg = ErrorMessage.None.ToString();
			if (Lens && Power && Light && Image)
				res = true;
			else
			{
				msg = GetErrorMessage(Lens, Power, Light, Image);
				res = false;
			}

			CheckRecord(res, msg);
			return res;
		}

		/// <summary>
		/// Reports only the first unmet condition, in the order lens, power, light, image. For
		/// example, a placed lens with the bulb off gives "Power", shown through the key
		/// RobotPower.
		/// </summary>
		private string GetErrorMessage(bool Lens, bool Power, bool Light, bool Image)
		{
			ErrorMessage msg;
			if (!Lens)
				msg = ErrorMessage.Lens;
			else if (!Power)
				msg = ErrorMessage.Power;
			else if (!Light)
				msg = ErrorMessage.Light;
			else if (!Image)
				msg = ErrorMessage.Image;
			else
				msg = ErrorMessage.None;
			return msg.ToString();
		}

		/// <summary>
		/// Periodic runs on a timer, AtUpdate on each UpdateParameter, and DirectCall only on
		/// explicit Check calls.
		/// </summary>
		public enum CheckType
		{
			Periodic,
			AtUpdate,
			DirectCall
		}
	}
}
