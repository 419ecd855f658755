/*
 * Checks a drag-and-drop quiz by whether every configured drop zone holds a child. When all are
 * filled, it marks the current instruction step completed and lets the instruction list advance
 * one step further.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template {
    [System.Serializable]
    public class ElmentOrder {
        public GameObject Obj;
        public Quiz.DropZone dropZone;
        public int trueOrder;
        public bool isOrdered;
    }


    public class OrderQuiz : MonoBehaviour {
        [SerializeField]
        ElmentOrder[] elmentOrders;
        public bool Alldragged() {
            for (int i = 0; i < elmentOrders.Length; i++) {
                if (!elmentOrders[i].dropZone.HasChild()) {
                    return false;
                }
            }
            return true;
        }
        public void CompleteQuiz() {
            StartCoroutine(Complete());
        }

        /// <summary>
        /// The check runs only after a one-second wait. An empty elmentOrders array passes, because
        /// Alldragged returns true when there is no zone to test.
        /// </summary>
        IEnumerator Complete() {
            yield return new WaitForSeconds(1);
            if (Alldragged()) {
                ListInstructionsManager.instance.Completed = true;
                ListInstructionsManager.instance.maxIndex++;
            }
        }
    [ContextMenu("Test")]
        public void Test() {
            CompleteQuiz();
        }


    }
}
