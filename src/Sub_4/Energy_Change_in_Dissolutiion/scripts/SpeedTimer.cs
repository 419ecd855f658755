/*
 * SetQuickTimer copies the configured speed into the timer's quickTime.
 */
using Template;
using UnityEngine;

namespace EnergyAssociatedReaction83 {
public class SpeedTimer : MonoBehaviour {

		[SerializeField]
		Timer timer;
		[SerializeField]
		float speed;
		public void SetQuickTimer()
        {
			
			timer.quickTime = speed ;
        }
    }
}
