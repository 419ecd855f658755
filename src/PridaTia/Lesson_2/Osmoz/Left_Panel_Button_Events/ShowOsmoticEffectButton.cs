/*
 * Runs one of two inspector events when the button is clicked, chosen by the current instruction
 * index. The listener is added in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Template;

namespace Osmotic
{
    public class ShowOsmoticEffectButton : MonoBehaviour
    {
        public int stepIndex1;
        public UnityEvent doStep1;

        public int stepIndex2;
        public UnityEvent doStep2;

        private Button startEffectBtn;

        private void Awake()
        {
            startEffectBtn = GetComponent<Button>();
            startEffectBtn.onClick.AddListener(StartEffect);
        }

        void StartEffect()
        {
            // stepIndex1 is checked first, so if both indices match, only doStep1 runs. Any other
            // index does nothing.
            if(ListInstructionsManager.instance.currentIndex == stepIndex1)
            {
                doStep1.Invoke();
            }
            else if (ListInstructionsManager.instance.currentIndex == stepIndex2)
            {
                doStep2.Invoke();
            }
        }
    }
}
