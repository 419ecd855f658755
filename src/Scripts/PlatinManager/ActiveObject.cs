/*
 * Shows a group of objects only while a given instruction is current. It subscribes to the static
 * EventsManager.nextStep in Start and unsubscribes in OnDestroy. On each step change it activates
 * the group if the current index equals activeIndex, or hides it if this script had shown it. Once
 * IsDone is set, step changes are ignored and the group keeps its last state.
 */
using Template;
using UnityEngine;

namespace ForceMassAndAcceleration64
{
    public class ActiveObject : MonoBehaviour
    {
        public int activeIndex;
        public GameObject[] activeObject;
        bool isActive;
        bool isDone;

        public bool IsDone
        {
            get
            {
                return isDone;
            }
            set
            {
                isDone = value;
            }
        }

        private void Start()
        {
            EventsManager.nextStep += Enable;
        }
        private void OnDestroy()
        {
            EventsManager.nextStep -= Enable;

        }

        void Enable()
        {
            if (!IsDone)
            {
                if (ListInstructionsManager.instance.currentIndex == activeIndex)
                {

                    SetActive(true);
                }
                else if (isActive)
                {
                    // Checking isActive keeps objects that this script never showed from being
                    // hidden.
                    SetActive(false);
                }
            }
        }

        void SetActive(bool active)
        {
            isActive = active;
            for (int i = 0; i < activeObject.Length; i++)
            {
                activeObject[i].SetActive(active);
            }
        }
    }
}
