/*
 * Checks one table row per calendar stop. The close button validates the Inputs row selected by
 * effect.index. Once every field in that row has text, it makes the interactable ones read-only,
 * calls effect.ResetAll and moves to the next row.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace The_effect_of_light
{
    [System.Serializable]
    public class Inputs
    {
        public TMP_InputField[] _InputField;
    }

    public class TableUI : MonoBehaviour
    {
        public Inputs[] _Inputs;
        public Button closeButton;
        public Effect effect;

        private bool allDone;

        void Start()
        {
            closeButton.onClick.AddListener(OnCompleteWrite);
        }

        public void OnCompleteWrite()
        {
            foreach (var item in _Inputs[effect.index]._InputField)
            {
                if (item.text == string.Empty)
                    return;
                // Any empty field returns before the row is accepted. A row with no fields never
                // sets allDone, so it is never accepted.
                allDone = true;
            }

            if (allDone)
            {
                foreach (var item in _Inputs[effect.index]._InputField)
                {
                    if (item.interactable)
                        item.readOnly = true;
                }

                effect.ResetAll();
                effect.index++;
                allDone = false;
            }
        }
    }
}
