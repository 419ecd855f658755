/*
 * Makes a button cycle through a list of objects, keeping exactly one active. Each click moves to
 * the next index and wraps to 0 after the last. SwitchDirectly jumps to an index and ignores
 * values out of range. Index starts at 0, but objects are only toggled on the first click or
 * direct switch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Shadow_characteristics_convex_lens
{
    public class SwitchButton : MonoBehaviour
    {
        private Button currentButton;

        [Serializable]
        public class SwitchOption
        {
            public GameObject gameObject;
        }

        public SwitchOption[] Items;
        private int Index;

        // Start is called before the first frame update
        void Start()
        {
            currentButton = this.GetComponent<Button>();
            currentButton.onClick.AddListener(SwitchAutomatic);
            Index = 0;
        }

        void SwitchAutomatic()
        {
            // For example, with three items index 2 becomes 0. The % needs a non-empty Items
            // array.
            Index = (Index + 1) % Items.Length;
            SwitchToIndex();
        }

        public void SwitchDirectly(int index)
        {
            if (index < 0 || index >= Items.Length)
                return;
            Index = index;
            SwitchToIndex();
        }

        private void SwitchToIndex()
        {
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].gameObject.SetActive(i == Index ? true : false);
            }
        }
    }
}
