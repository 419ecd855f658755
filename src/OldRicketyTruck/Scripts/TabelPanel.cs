/*
 * Unlocks table dropdowns row by row and decides on close whether the current instruction is
 * complete. Each Enabled method makes one dropdown interactable and sets its row's done flag once
 * the whole row is interactable. CloseTablePanel checks that flag for instructions 6, 8 and 10.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace OldRicketyTruck
{
    public class TabelPanel : MonoBehaviour
    {
        public Button closePanel;
        public TMP_Dropdown[] hclRow;
        public TMP_Dropdown[] ZnRow;
        public TMP_Dropdown[] UnkownRow;
        public UnityEvent onComplete;
        /// <summary>
        /// Row flags set by the Enabled methods and read when the panel closes.
        /// </summary>
        public bool hclDone;
        public bool znDone;
        public bool UnkownDone;
        private void Awake()
        {
            closePanel.onClick.AddListener(CloseTablePanel);
        }

        public void EnabledhclDropDown(int dropIndex)
        {
            int eventCount = 0;
            // With three dropdowns in the row, the flag is set on the call that makes the third
            // one interactable. Enabling the same one twice counts it once, and the flag never
            // goes back to false.
            hclRow[dropIndex].interactable = true;
            foreach (var item in hclRow)
            {
                if (item.interactable)
                {
                    eventCount++;
                }
                if (eventCount == hclRow.Length)
                {
                    hclDone = true;
                }
            }
        }

        public void EnabledZnDropDown(int dropIndex)
        {
            int eventCount = 0;
            ZnRow[dropIndex].interactable = true;
            foreach (var item in ZnRow)
            {
                if (item.interactable)
                {
                    eventCount++;
                }
                if (eventCount == ZnRow.Length)
                {
                    znDone = true;
                }
            }
        }
        public void EnabledUnkownDropDown(int dropIndex)
        {
            int eventCount = 0;
            UnkownRow[dropIndex].interactable = true;
            foreach (var item in UnkownRow)
            {
                if (item.interactable)
                {
                    eventCount++;
                }
                if (eventCount == UnkownRow.Length)
                {
                    UnkownDone = true;
                }
            }
        }

        void CloseTablePanel()
        {
            switch (ListInstructionsManager.instance.currentIndex)
            {
                // Instruction 4 completes on close with no check.
                case 4:
                    ListInstructionsManager.instance.SetComplete();
                    break;
                case 6:
                    if (hclDone)
                    {
                        ListInstructionsManager.instance.SetComplete();
                    }
                    break;
                case 8:
                    if (znDone)
                    {
                        ListInstructionsManager.instance.SetComplete();
                    }
                    break;
                case 10:
                    if (UnkownDone)
                    {
                        ListInstructionsManager.instance.SetComplete();
                    }
                    break;
            }
            // onComplete fires on every close, whether or not the instruction was completed,
            // including instruction indices with no case.
            onComplete.Invoke();
        }
    }
}
