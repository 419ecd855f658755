/*
 * Links a results-table input field per language to step completion. The current language's field
 * starts locked, EnableTMpInput unlocks it, and the close button completes stepIndex through
 * StepsOrderTemplate only when that field holds text.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using Template;

namespace ChemicalEquation
{
    public class TableUiReference : MonoBehaviour
    {
        public TMP_InputField[] tableInputs;
        public Button closeButton;
        public UnityEvent onDone;
        public EventStepType eventStepType;
        public int stepIndex;
        // Start is called before the first frame update
        void Start()
        {
            var value = SettingsManager.instance.LanguageIndex;
            // tableInputs is indexed by language, so it needs an entry for every LanguageIndex
            // value.
            tableInputs[value].interactable = false;
            closeButton.onClick.AddListener(() => {
                MoveNext();
            });
            // onDone is raised once at Start, right after the listener is added.
            onDone.Invoke();
        }

        void MoveNext()
        {
            // Any non-empty text, even spaces, lets the step complete.
            if (tableInputs[SettingsManager.instance.LanguageIndex].text == string.Empty) {
                return;
            }
            StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
        }
        public void EnableTMpInput()
        {
            tableInputs[SettingsManager.instance.LanguageIndex].interactable = true;
        }
    }
}
