/*
 * Shows a group of objects only while the instruction list is at one step. On every nextStep event
 * it activates them if currentIndex equals activeIndex, and hides them if it had shown them. Once
 * IsDone is set it stops reacting and leaves them as they are.
 */
using UnityEngine;
using Template;
using UnityEngine.Events;
namespace HowDoesTheCandleChange543
{
    public class ActiveObject : MonoBehaviour
    {
        public int activeIndex;
        public GameObject[] activeObject;
        bool isActive;
        bool isDone;
        public bool IsDone { get => isDone; set => isDone = value; }
        void Start()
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
                else
                {
                    // isActive keeps it from deactivating objects that this component never turned
                    // on.
                    if (isActive)
                        SetActive(false);
                }
            }
        }

        void SetActive(bool active)
        {
            isActive = active;
            foreach (var obj in activeObject)
                obj.SetActive(active);
        }
    }
}
