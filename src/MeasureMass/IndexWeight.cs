/*
 * Unlocks pairs of input fields when an object named PanBalance enters this object's trigger.
 * EnableInputs makes both fields of every Inputs entry interactable, and it can also be called
 * directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace MeasureMass {
   /// <summary>
   /// One AR/EN field pair; marked Serializable so an array of pairs can be filled in the
   /// Inspector.
   /// </summary>
   [Serializable]
   public class Inputs {
      public TMP_InputField inputFieldAR;
      public TMP_InputField inputFieldEN;
   }

   public class IndexWeight : MonoBehaviour {
      public Inputs[] inputField;

      private void OnTriggerEnter(Collider other) {
         if (other.gameObject.name == "PanBalance") {
            EnableInputs();
         }
      }

      public void EnableInputs() {
         foreach (Inputs t in inputField) {
            t.inputFieldAR.interactable = true;
            t.inputFieldEN.interactable = true;
         }
      }
   }
}
