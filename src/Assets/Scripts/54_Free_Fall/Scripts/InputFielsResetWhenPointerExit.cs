/*
 * Saves and restores TableManger's shared wrong-try count per field: selecting a field loads its
 * stored count, and deselecting zeroes the shared one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FreeFall
{
    public class InputFielsResetWhenPointerExit : MonoBehaviour
    {
        public float value;
        public int nOfTries;
        public void Awake()
        {
        }
        public void OnDeselect()
        {
            TableManger.instance.numberOfTries = 0;
        }
        public void OnSelect()
        {
            TableManger.instance.numberOfTries = nOfTries;
        }
    }
}
