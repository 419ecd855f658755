/*
 * Wires a skip button that advances the instruction list by one step through
 * ListInstructionsManager.PalyNext. Start also runs a coroutine that waits until MaxIndex is at
 * least GetAutoSteps().
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class SkipPanel : MonoBehaviour
    {
        [SerializeField]
        private Button skipButton;

        [SerializeField]
        private AudioSource audioSource;

        private void Awake()
        {
            skipButton.onClick.AddListener(SkipButtnClick);
        }

        private void Start()
        {
            
            StartCoroutine(Skip());
        }

        private IEnumerator Skip()
        {


            yield return new WaitUntil(() =>
            ListInstructionsManager.instance.MaxIndex >=
            ListInstructionsManager.instance.GetAutoSteps());
        }

        private void SkipButtnClick()
        {
            ListInstructionsManager.instance.PalyNext();
        }
    }
}
