/*
 * Reacts when the ThermoText fires onStart. It re-enables the interaction tools and reveals the
 * next table column, or the final columns at stepIndexFinal.
 */
using UnityEngine;
using Template;
using Temperature;

namespace EndothermicAndExothermicReactions84 {
public class EventAfterTemp : MonoBehaviour {
	[SerializeField]
	int stepIndexFinal;
	[SerializeField]
	GameObject[] columnIntable,finalColumnIntable;
	public float waitTime;
	public bool isDone;
	public ThermoText thermoText;
	void Start () {
			thermoText.onStart.AddListener(GoNextStep);
	}
	void Awake(){
		// Replaces any inspector value with the sibling ThermoText; Awake runs before Start, so
		// the listener attaches to this one.
		thermoText=GetComponent<ThermoText>();}
		 void GoNextStep () {
					InteractionTools.instance.ActiveAll();
				// At the final step, only finalColumnIntable is shown and isDone is set.
				if (ListInstructionsManager.instance.currentIndex == stepIndexFinal) {
					foreach (GameObject go in finalColumnIntable)
						go.SetActive(true);
					isDone=true;
					return;
			   }
			foreach (GameObject go in columnIntable)
					go.SetActive(true);
		}




    }

}
