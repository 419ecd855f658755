/*
 * Marks the current instruction step complete on the first click of the attached button; later
 * clicks are ignored through the isClicked flag, which nothing here resets.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class CompletStepWhClickOnce : MonoBehaviour
    {
        private Button button;
        private bool isClicked;
        private void Awake()
        {
            button = GetComponent<Button>();
        }
        private void Start()
        {
            button.onClick.AddListener(NextStep);
        }
        private void NextStep()
        {
            if (!isClicked)
            {
                ListInstructionsManager.instance.SetComplete();
                isClicked = true;
            }
        }
    }
}
