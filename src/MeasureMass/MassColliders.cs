/*
 * Holds the mass colliders and the table's input columns, reached through instance once Start has
 * run. DisableColliders turns off every mass collider. InteractableInpiutfield unlocks one row of
 * both columns, plus the EN columns when LanguageIndex is 1, and records that row in inputIndex
 * with isActive set.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Template;

namespace MeasureMass {
   public class MassColliders : MonoBehaviour {
      public static MassColliders instance;
      public Collider[] mass;
      public TMP_InputField[] column1;
      public TMP_InputField[] column2;
      public TMP_InputField[] columnEN1;
      public TMP_InputField[] columnEN2;
      public bool isActive;
      public int inputIndex;


      void Start() {
         instance = this;
      }

      public void DisableColliders() {
         foreach (var colliders in mass) {
            colliders.enabled = false;
         }
      }

      public void InteractableInpiutfield(int index) {
         column1[index].interactable = true;
         column2[index].interactable = true;
         if (SettingsManager.instance.LanguageIndex == 1) {
            columnEN1[index].interactable = true;
            columnEN2[index].interactable = true;
         }

         isActive = true;
         inputIndex = index;
      }
   }
}
