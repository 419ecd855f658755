/*
 * At Start, copies the Text content under each child of parenrAnswer into texts, in child order.
 * DisableCards turns off every listed DraggableCard component. texts needs at least as many
 * entries as parenrAnswer has children.
 */
using Quiz;

using UnityEngine;
using UnityEngine.UI;

namespace VitaminCTesting {
   public class ResuletQuiz : MonoBehaviour {
      public GameObject parenrAnswer;
      public Text[] texts;
      public DraggableCard[] draggableCard;

      private void Start() {
         Init();
      }

      private void Init() {
         for (int i = 0; i < parenrAnswer.transform.childCount; i++) {
            texts[i].text = parenrAnswer.transform.GetChild(i).GetComponentInChildren<Text>().text;
         }
      }

      public void DisableCards() {
         foreach (var card in draggableCard) {
            card.enabled = false;
         }
      }
   }
}
