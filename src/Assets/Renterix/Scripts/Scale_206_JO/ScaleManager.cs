/*
 * Holds an array of HooksRule entries, set in the Inspector, for the scale.
 */
using Template;
using UnityEngine;

namespace LawOfTheLever
{
    public class ScaleManager : MonoBehaviour
    {
        public HooksRule[] hooksRules;
        public void HookPlaced(int index)
        {
        }
       
    }
}
