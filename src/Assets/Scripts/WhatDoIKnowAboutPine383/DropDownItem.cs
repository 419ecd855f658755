/*
 * Stores the correct dropdown index and whether it was answered.
 */
using UnityEngine;
namespace WhatDoIKnowAboutPine383
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
