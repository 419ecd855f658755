/*
 * Keeps a count shown in counterText, which the buttons never push below zero. Awake wires the two
 * buttons to increment and decrement. ResetCount sets the count back to 0, and each change
 * rewrites the text.
 */
using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace MeasureMass {
   public class CounterPanel : MonoBehaviour {
      public TextMeshProUGUI counterText;
      public Button incrementButton;
      public Button dencrementButton;
      public int count;

      private void Awake() {
         incrementButton.onClick.AddListener(IncrementCounterValue);
         dencrementButton.onClick.AddListener(DencrementCounterValue);
      }

      private void IncrementCounterValue() {
         count++;
         counterText.text = count.ToString();
      }

      private void DencrementCounterValue() {
         // A decrement at zero is ignored and leaves the text untouched, so the buttons alone
         // can't make count negative.
         if (count > 0) {
            count--;
            counterText.text = count.ToString();
         }
      }

      public void ResetCount() {
         count = 0;
         counterText.text = count.ToString();
      }
   }
}
