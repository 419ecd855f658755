/*
 * Sets this Text's line spacing at Start from LanguageManager's value. A nonzero lineSpaceValue
 * set in the Inspector overrides it, and zero keeps the language's spacing.
 */
using AutoLocalization;

using UnityEngine;
using UnityEngine.UI;

namespace VitaminCTesting {
   public class SetLineSpaceText : MonoBehaviour {
      public float lineSpaceValue;
      private Text text;

      private void Awake() {
         text = GetComponent<Text>();
      }

      private void Start() {
         SetLineSpace();
      }

      private void SetLineSpace() {
         text.lineSpacing = (float)LanguageManager.instance.GetLineSpace();

         if (lineSpaceValue != 0) {
            text.lineSpacing = lineSpaceValue;
         }
      }
   }
}
