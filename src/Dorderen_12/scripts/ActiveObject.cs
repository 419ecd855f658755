/*
 * Shows its objects only while the instruction index equals activeIndex, checked on each static
 * nextStep event. It subscribes in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;

using Template;
namespace PopcornPressure_DORDEREN_12
{
	public class ActiveObject : MonoBehaviour
	{
		public int activeIndex;
		public GameObject[] activeObject;
		bool isActive;

		private bool isDone = false;
		public bool IsDone
		{
			get { return isDone; }
			set { isDone = value; }
		}

		void Start()
		{
			EventsManager.nextStep += Enable;
		}

		void OnDestroy()
		{
			EventsManager.nextStep -= Enable;
		}

		/// <summary>
		/// When IsDone is true nothing changes. Objects are switched off only if this script
		/// switched them on, which isActive records.
		/// </summary>
		void Enable()
		{
			if (!IsDone)
			{
				if (ListInstructionsManager.instance.currentIndex == activeIndex)
				{
					SetActive(true);
				}
				else if (isActive)
				{
					SetActive(false);
				}
			}
		}

		void SetActive(bool active)
		{
			isActive = active;
			foreach(var item in activeObject)
			{
				item.SetActive(active);
			}
		}
	}
}
