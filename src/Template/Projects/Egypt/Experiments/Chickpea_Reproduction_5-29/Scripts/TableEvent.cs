/*
 * Completes an instruction step once both a non-empty note has been submitted and the validator
 * has raised done, in either order. Each flag is set only once. The call that finds both set locks
 * the note field, turns off the tablet collider and stops ActiveObject from toggling further. It
 * then marks the step complete.
 */
using UnityEngine;
using Template;
using Validate;
using TMPro;
using UnityEngine.Events;

namespace ChickpeaReproduction529
{
    public class TableEvent : MonoBehaviour
    {
        public int stepIndex;
        public ValidateInputField validateInputField;
        public TMP_InputField noteInputField;
        public BoxCollider tabletBoxCollider;
        public ActiveObject activeObject;
        bool firstDone;
        bool secoundDone;
        void Start()
        {
            noteInputField.onEndEdit.AddListener((string x) =>
          {
              // An empty submission leaves firstDone false, so the user can try again.
              if (!firstDone && noteInputField.text != string.Empty)
              {
                  firstDone = true;
                  NextStep();
              }
          });
            validateInputField.done.AddListener(() =>
          {
              if (!secoundDone)
              {
                  secoundDone = true;
                  NextStep();
              }
          });
        }

        void NextStep()
        {
            // Only the second of the two events gets past this check.
            if (firstDone && secoundDone)
            {
                activeObject.IsDone = true;
                noteInputField.readOnly = true;
                tabletBoxCollider.enabled = false;
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
