/*
 * Animates a scale readout. ChangeWeight sets a target, Update counts the display up toward it at
 * speedWeight per second, and the reset methods either zero the display or show the accumulated
 * tare as a negative value.
 */
using TMPro;
using UnityEngine;

namespace EndothermicAndExothermicReactions84 {
public class ScaleWeight : MonoBehaviour {
		public static ScaleWeight instance;
		[SerializeField]
		TextMeshProUGUI weightText;
		[SerializeField]
		float currentWeight;
		[SerializeField]
		float itemWeight;
		[SerializeField]
		float speedWeight = 10;
		[SerializeField]
		string formatWeight="f2";
		float total;
		bool isWeight;

		void Awake () {
			instance = this;
			weightText.text ="0.00";
		}
		void Update () {
			if (isWeight) {
				// Counts up only; if the target is at or below the current value, counting stops
				// and the text is left unchanged.
				if (currentWeight < itemWeight) {
					currentWeight +=Time.deltaTime* speedWeight;
					weightText.text = currentWeight.ToString(formatWeight);
				}else {
					isWeight=false;
				}
			}
		}

		public void ChangeWeight (float weight) {
			itemWeight=weight;
			isWeight=true;
		}
		public void ResetWeight () {
			// Adds the target, not the shown value, to total. For example, taring after weighing 5
			// and then lifting the paper shows -5.00.
			total += itemWeight;
			currentWeight =0;
			itemWeight = 0;
			isWeight=false;
			weightText.text ="0.00";
		}
		public void ResetWeightMins () {
			currentWeight=-total;
			itemWeight = 0;
			isWeight = false;
			weightText.text = currentWeight.ToString(formatWeight);
		}
	}
}
