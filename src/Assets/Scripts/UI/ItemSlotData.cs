/*
 * Stores an index and an order index on a UI item or slot; drops compare these values to match
 * items with slots.
 */
using UnityEngine;

namespace Template

{
    public class ItemSlotData : MonoBehaviour
    {
        public int index;
        public int orderIndex;
        public void SetData(int i)
        {
            index = i;
        }
        public int GetData()
        {
            return index;
        }
    }
}
