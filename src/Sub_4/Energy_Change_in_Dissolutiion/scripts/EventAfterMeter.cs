/*
 * On each thermometer start, reveals the next two objects once per new instruction index, and at
 * instruction 6 sets the final temperature difference.
 */
using Template;
using Temperature;
using TMPro;
using UnityEngine;

namespace	 EnergyAssociatedReaction83 {
public class EventAfterMeter : MonoBehaviour {
	[SerializeField]
	ThermoText thermoText;
	[SerializeField]
	CurrentTemp changeFinalCurrentTemp;
	[SerializeField]
	float FinalCurrentTemp;
	[SerializeField]
	GameObject[] activeObject;
	int currentindex;
	int currentIndexStep;
	void Start () {
			thermoText.onStart.AddListener(GoNextStep);
		}
	void GoNextStep () {
		// currentIndexStep starts at 0. For example, a first start at instruction 2 shows
		// activeObject 0 and 1, a repeat at 2 does nothing, and instruction 4 shows 2 and 3.
		if (ListInstructionsManager.instance.currentIndex !=currentIndexStep ) {
				currentIndexStep = ListInstructionsManager.instance.currentIndex;
			activeObject[currentindex].SetActive(true);
			activeObject[currentindex+1].SetActive(true);
			currentindex += 2;
		}
		if (ListInstructionsManager.instance.currentIndex == 6) {
			changeFinalCurrentTemp.SetTempDeff(FinalCurrentTemp);

		}
	}


	}
}
