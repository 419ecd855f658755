/*
 * Holds the correct option index for a dropdown and the completed flag that DropDownField sets
 * when that option is chosen.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace MeasuringTools
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed = false;
        public int index;
    }
}
