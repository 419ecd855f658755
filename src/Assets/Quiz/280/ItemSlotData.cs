/*
 * Carries only the order index assigned to a slot.
 */
using UnityEngine;

namespace Quiz
{
    public class ItemSlotData : MonoBehaviour
    {
        public int orderIndex;      
    }
}
