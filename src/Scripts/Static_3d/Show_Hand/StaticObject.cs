/*
 * Records which instruction steps a clickable object was pressed during. A mouse press stops any
 * highlight, then Apply logs the shared instructions manager's current step index into the rules
 * list and marks it done, then notifies listeners.
 */
using System.Collections.Generic;
using UnityEngine;
namespace StaticNotifyRule
{
    public class StaticObject : MonoBehaviour
    {
        [Header("On Play")]
        public int currentIndex;
        public bool isDone;
        /// <summary>
        /// Stays in ascending ruleIndex order, because Apply only appends an index larger than the
        /// last one.
        /// </summary>
        public List<Rules> rules = new List<Rules>();
        Template.HighlightObject highlighter;
        public System.Action onMouseDown;
        public System.Action onMouseUp;
        void Awake()
        {
            highlighter = GetComponent<Template.HighlightObject>();
        }
        void OnMouseDown()
        {
            if (highlighter)
                highlighter.StopHighlight(false);
            // Apply runs before onMouseDown, so listeners already see the step marked done.
            Apply();
            if (onMouseDown != null)
                onMouseDown();
        }
        void OnMouseUp()
        {
            if (onMouseUp != null)
                onMouseUp();
        }
        public void Apply()
        {
            //Add new
            if (rules.Count == 0)
                rules.Add(new Rules { ruleIndex = Template.ListInstructionsManager.instance.currentIndex });
            else
            // Change current
            {
                // Example: last rule 2 with the manager at 4 appends rule 4; with the manager at 1
                // nothing is appended.
                if (rules[rules.Count - 1].ruleIndex < Template.ListInstructionsManager.instance.currentIndex)
                    rules.Add(new Rules { ruleIndex = Template.ListInstructionsManager.instance.currentIndex });
            }

            // Marks only when the last rule matches the current step; if the manager has moved
            // back below it, nothing is marked.
            if (rules[rules.Count - 1].ruleIndex == Template.ListInstructionsManager.instance.currentIndex)
            {
                if (!rules[rules.Count - 1].isDone)
                    rules[rules.Count - 1].isDone = true;
            }
        }
    }
    [System.Serializable]
    public class Rules
    {
        public int ruleIndex;
        public bool isDone;
    }
}
