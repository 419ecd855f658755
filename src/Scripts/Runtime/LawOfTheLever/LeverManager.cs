/*
 * Wraps arrays of ValidateInputField and Toggle in serializable classes, so an inspector list can
 * hold one array per entry.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Validate;
namespace LawOfTheLever
{
    [Serializable]
    public class ValidateRule
    {
        public ValidateInputField[] validate;
    }
    [Serializable]
    public class ToggleRule
    {
        public Toggle[] toggles;
    }



}
