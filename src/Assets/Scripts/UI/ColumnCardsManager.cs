/*
 * Checks whether every configured drop column holds a dropped object. Once all of them do, it
 * marks the shared ListInstructionsManager step as completed and raises its maxIndex by one.
 */
using Quiz;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    [System.Serializable]
    public class ColumnElements
    {
        public GameObject Obj;
        public DropColoumnZone dropZone;
        public string trueCol;
        public bool isOrdered;
    }
    public class ColumnCardsManager : MonoBehaviour
    {
        [SerializeField]
        private ColumnElements[] colElements;
        /// <summary>
        /// Returns true for an empty array, and returns false at the first zone whose
        /// currentGameobject is null.
        /// </summary>
        public bool Alldragged()
        {
            for (int i = 0; i < colElements.Length; i++)
            {
                if (colElements[i].dropZone.currentGameobject == null)
                {
                    return false;
                }
            }
            return true;
        }
        public void CompleteQuiz()
        {
            if (Alldragged())
            {
                // The Completed guard stops repeated calls from raising maxIndex more than once
                // for each completion.
                if (!ListInstructionsManager.instance.Completed)
                {
                    ListInstructionsManager.instance.Completed = true;
                    ListInstructionsManager.instance.maxIndex++;
                }
            }
        }
    }
}
