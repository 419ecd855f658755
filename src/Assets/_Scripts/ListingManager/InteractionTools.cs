/*
 * Scene singleton that caches a HighlightObject from each toolsExcp entry and switches their
 * highlights on or off, one by index or all at once. It also holds the XRangeValues that
 * InterActionControl reads.
 */
using UnityEngine;
namespace Template
{
    public class InteractionTools : MonoBehaviour
    {
        public static InteractionTools instance;
        public XRangeValues[] XRangeValues;
        public GameObject[] toolsExcp;

        HighlightObject[] highlightObject;
        private void Awake()
        {
            instance = this;
            // The cache keeps toolsExcp's order, so an index passed to Active or DeActive is a
            // position in toolsExcp, and every entry needs a HighlightObject.
            highlightObject = new HighlightObject[toolsExcp.Length];
            for (int i = 0; i < highlightObject.Length; i++)
            {
                highlightObject[i] = toolsExcp[i].GetComponent<HighlightObject>();
            }
        }

        public void Active(int index)
        {
            highlightObject[index].Active(false);
        }
        public void DeActive(int index)
        {
            highlightObject[index].DeActive(false);
        }
        public void ActiveAll()
        {
            foreach (var h in highlightObject)
            {
                h.Active(false);
            }
        }
        public void DeActiveAll()
        {
            foreach (var h in highlightObject)
            {
                h.DeActive(false);
            }
        }
    }
}
