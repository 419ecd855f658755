/*
 * Serializable data for one ordered step: its EventStepType, a completion flag, a wait time and
 * three GameObject arrays; it holds no logic.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using Quiz;
using DG.Tweening;
namespace AnimalClassification
{
    [System.Serializable]
    public class StepOrderElement
    {
        public EventStepType eventStepType;
        public bool stepCompleted;
        public float timeWait;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;

    }
}
