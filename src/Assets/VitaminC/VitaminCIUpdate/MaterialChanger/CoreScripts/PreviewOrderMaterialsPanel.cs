/*
 * Builds a read-only preview of the quiz's item slots twice: once in the order the learner left
 * them, and once sorted by each slot's ItemSlotData.orderIndex. Awake strips DraggableCard and
 * Button from the live slots in QuizManager's container, clones them into answerOreder, sorts the
 * list and clones them again into trueOreder. Closing marks the step complete, shows the main
 * panel and hides this one.
 */
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace VitaminCTesting1 {
    public class PreviewOrderMaterialsPanel : MonoBehaviour
    {
        [SerializeField] 
        private Button closeButton;

        [SerializeField]
        private Transform trueOreder;

        [SerializeField]
        private Transform answerOreder;
    
        private void Awake() {
            closeButton.onClick.AddListener(CloseButtonClick);
            SetElemnetOrder();
        }
    
        private void CloseButtonClick() {
            StepsOrderManager.instance.SetStepCompleted();
            UIReferences.instance.mainPanel.SetActive(true);
            gameObject.SetActive(false);
            
        }

        private void SetElemnetOrder() {
            List<Transform> originalChilds = new List<Transform>();
            for (int i = 0; i < QuizManager.instance.quizPanel.itemsSlotsContainer.transform.childCount; i++)
            {
                originalChilds.Add(QuizManager.instance.quizPanel.itemsSlotsContainer.transform.GetChild(i));
                // DestroyImmediate removes the components at once, so the clones made below do not
                // carry them; Destroy would defer removal past the Instantiate calls.
                DestroyImmediate(originalChilds[i].GetComponent<DraggableCard>());
                DestroyImmediate(originalChilds[i].GetComponent<Button>());
            }

            foreach (Transform child in originalChilds) {
                // These clones keep the container's current child order, which is the learner's
                // answer.
                Instantiate(child, answerOreder);

            }

            // Each entry is compared only with earlier ones and swapped when smaller, which leaves
            // the list ascending. Example: orderIndex [2,0,1] becomes [0,2,1] at i=1, then [0,1,2]
            // at i=2.
            for (int i = 0; i < originalChilds.Count; i++)
            {
                for (int j = 0; j < originalChilds.Count && i != j; j++)
                {
                    if (originalChilds[i].gameObject.GetComponent<ItemSlotData>().orderIndex < originalChilds[j].gameObject.GetComponent<ItemSlotData>().orderIndex) {
                            Transform swap = originalChilds[i];
                            originalChilds[i] = originalChilds[j];
                            originalChilds[j] = swap;
                    }
                }
            }

            foreach (var child in originalChilds)
            {
                Instantiate(child, trueOreder);
            }

        }
    }
}
