/*
 * Keeps a static instance. On Active, it shows its first child and removes instructions only when
 * four conditions hold: the experiment type is WithoutInstruction, the instruction index is at its
 * maximum, automatic play of the next instruction is off, and the step is not a quiz. Otherwise it
 * hides that child.
 */
using UnityEngine;

namespace Template
{
    public class ActiveWithoutInstrctionsState : MonoBehaviour
    {
        public static ActiveWithoutInstrctionsState instance;

        private void Awake()
        {
            instance = this;
        }
        public void Active() 
        {

            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction && ListInstructionsManager.instance.currentIndex == ListInstructionsManager.instance.MaxIndex && (!ListInstructionsManager.instance.PlyNextAuto)&& (!ListInstructionsManager.instance.IsQuiz))
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                ListInstructionsManager.instance.RemoveInstructions();
            }
            else 
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
        }


    }
}
