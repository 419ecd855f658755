/*
 * Shows its activeObject group only while the instruction list is at activeIndex, re-checking on
 * every EventsManager.nextStep, and stops reacting once IsDone is set.
 */
using UnityEngine;
using Template;
using Quiz;


namespace TheStrengthOfAcidsAndBases219
{
    public class ActiveObject : MonoBehaviour
    {
        public int activeIndex;
        public GameObject[] activeObject;

        public bool IsDone
        {
            get { return isDone; }
            set { isDone = value; }
        }

        bool isActive = false;
        bool isDone = false;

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
            if (IsDone)
                return;

            if (ListInstructionsManager.instance.currentIndex != activeIndex)
            {
                // Objects are switched off only if this component switched them on, so a group
                // enabled elsewhere is left alone.
                if (isActive)
                    SetActive(false);
                return;
            }
            SetActive(true);
        }

        void SetActive(bool active)
        {
            isActive = active;
            foreach (GameObject gameObject in activeObject)
            {
                gameObject.SetActive(active);
            }
        }

    }

}
