/*
 * Holds one completion flag that either setter raises; WatchGlassesManager reads it when it counts
 * completed entries.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using Template;
using Liquid;
namespace AcidicSubstances
{
    public class CompleteAddLiquids : MonoBehaviour
    {

        public bool isComplete;

        public void TomatoDone()
        {
            isComplete = true;
        }
        public void YougertDone()
        {
            isComplete = true;
        }
    } 
}
