/*
 * When enabled, hides every listed object and then shows the one tied to the current instruction
 * step. If no entry matches, entry 0 is shown.
 */
using Template;
using UnityEngine;

namespace DetectionOfStarch
{
    public class CloseButtonControl : MonoBehaviour
    {
        [System.Serializable]
        public class closeButtonData
        {
            public GameObject obj;
            public int stepIndex;
        }

        public closeButtonData[] elemnets;

        public int index;

        private void OnEnable()
        {
            foreach (closeButtonData b in elemnets)
            {
                b.obj.SetActive(false);
            }

            // An empty array makes this throw, because GetIndex falls back to 0.
            elemnets[GetIndex()].obj.SetActive(true);
        }
        private int GetIndex()
        {
            for (int i = 0; i < elemnets.Length; i++)
            {
                // The first match wins if two entries share a stepIndex.
                if (elemnets[i].stepIndex == ListInstructionsManager.instance.currentIndex)
                {
                    return i;
                }
            }

            return 0;
        }
    }
}
