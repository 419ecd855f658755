/*
 * Counts idle seconds in a static-objects experiment. Once the student has left every listed
 * object alone for the set time, it makes each usable object glow as a hint. Start builds one
 * ObjectRule for each experiment element that has a Collider, adds HighlightObject and
 * StaticObject where they are missing, and hooks their mouse events to ResetAll. Update adds time
 * only while a step is running and nothing is being dragged; when the time runs out, Active lights
 * the objects and appends Rules entries on their StaticObjects. Pressing or releasing an object,
 * or moving to the next step, clears the glow and restarts the count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace StaticNotifyRule
{
    public class StaticRuleManager : MonoBehaviour
    {
        public static StaticRuleManager instance;
        /// <summary>
        /// Idle seconds before the glow starts. With 30, Active runs on the first counted frame
        /// after currentTime passes 30.
        /// </summary>
        public float time = 30;
        private float currentTime;
        public bool ActiveRule
        {
            get { return activeRule; }
            set { activeRule = value; }
        }
        public bool activeRule = true;
        /// <summary>
        /// True while the glow is showing. It stops the count, so Active runs once per idle period,
        /// and it tells ResetAll that there is glow to clear.
        /// </summary>
        private bool isStartHighlight;
        /// <summary>
        /// Set by ResetAll. It is true between a press and a release on any rule object, which
        /// pauses the count without resetting it.
        /// </summary>
        bool isDrag;
        /// <summary>
        /// When this is false, Start builds no rules, and the list keeps whatever it was given in
        /// the inspector.
        /// </summary>
        public bool isStartSet = true;
        public List<ObjectRule> rules = new List<ObjectRule>();
        /// <summary>
        /// Kept in a field so OnDestroy can remove the same delegate that Start added; an inline
        /// lambda could not be unsubscribed.
        /// </summary>
        private EventsManager.NextStep onNextStep;
        void Awake()
        {
            instance = this;
        }
        void Start()
        {

            if (isStartSet)
            {
                foreach (GameObject obj in ListExperimentObjects.instance.elements)
                {
                    // Elements without a Collider get no rule, so they never glow and never reset
                    // the count.
                    if (obj.GetComponent<Collider>())
                    {
                        ObjectRule rule = new ObjectRule { obj = obj, collider = obj.GetComponent<Collider>() };

                        if (obj.GetComponent<DragGameObject>())
                            rule.dragGameObject = obj.GetComponent<DragGameObject>();
                        if (!obj.GetComponent<HighlightObject>())
                            obj.AddComponent<HighlightObject>();
                        if (!obj.GetComponent<StaticObject>())
                            obj.AddComponent<StaticObject>();
                        rule.highlightObject = obj.GetComponent<HighlightObject>();
                        rule.staticObject = obj.GetComponent<StaticObject>();
                        // A press on any rule object counts as activity: it clears the glow,
                        // zeroes the timer and pauses counting until release.
                        rule.staticObject.onMouseDown += delegate
                        {
                            ResetAll(true);
                        };
                        rule.staticObject.onMouseUp += delegate
                        {
                            ResetAll(false);
                        };
                        rules.Add(rule);
                    }
                }
            }
            onNextStep = delegate
            {
                ResetAll(false);
            };
            EventsManager.nextStep += onNextStep;

        }

        void OnDestroy()
        {
            EventsManager.nextStep -= onNextStep;
        }

        // Update is called once per frame
        void Update()
        {
            // Each of these guards returns before time is added, so currentTime pauses rather than
            // resets. That happens while there is no current step, while the step is completed,
            // while it plays on automatically, or while a timer runs.
            if (ListInstructionsManager.instance.currentIndex < 0)
                return;

            if (ListInstructionsManager.instance.Completed)
                return;

            if (ListInstructionsManager.instance.PlyNextAuto)
                return;
            if (Timer.instance.timerIsRunning)
                return;
            if (SettingsManager.instance.ExpType == ExperimentType.StaticObjects)
            {
                if (ActiveRule && !isDrag)
                {
                    if (isStartHighlight)
                        return;
                    currentTime += Time.deltaTime;
                    if (currentTime > time)
                    {
                        isStartHighlight = true;
                        Active();
                    }
                }
            }
        }
        void Active()
        {
            // Clearing first removes glow left by an earlier run from objects that no longer
            // qualify.
            InAactiveAllGlow();
            for (int i = 0; i < rules.Count; i++)
            {
                // An object with a disabled collider, an object inactive in the hierarchy, or one
                // whose drag is blocked gets neither a Rules entry nor glow.
                if (rules[i].collider.enabled)
                {
                    if (!rules[i].obj.activeInHierarchy)
                        continue;
                    if (rules[i].dragGameObject && rules[i].dragGameObject.blockDrag)
                        continue;
                    //Add new
                    if (rules[i].staticObject.rules.Count == 0)
                        rules[i].staticObject.rules.Add(new Rules { ruleIndex = ListInstructionsManager.instance.currentIndex });
                    else
                    {
                        //  Change current
                        if (rules[i].staticObject.rules[rules[i].staticObject.rules.Count - 1].ruleIndex > ListInstructionsManager.instance.currentIndex)
                            rules[i].staticObject.rules.Add(new Rules { ruleIndex = ListInstructionsManager.instance.currentIndex });
                    }
                    // If the current step's latest entry is already done, a fresh entry for the
                    // same step is appended. Example with currentIndex 2: the entries [{3}] become
                    // [{3},{2}] above, while [{1}] gets no entry anywhere, because only a higher
                    // last index adds one, yet the object still glows.
                    if (rules[i].staticObject.rules[rules[i].staticObject.rules.Count - 1].ruleIndex == ListInstructionsManager.instance.currentIndex)
                    {
                        if (rules[i].staticObject.rules[rules[i].staticObject.rules.Count - 1].isDone)
                            rules[i].staticObject.rules.Add(new Rules { ruleIndex = ListInstructionsManager.instance.currentIndex });
                    }

                    rules[i].highlightObject.PlayHighlight(false);
                }
            }


        }
        void InAactiveAllGlow()
        {
            for (int i = 0; i < rules.Count; i++)
            {
                if (rules[i].highlightObject)
                {
                    rules[i].highlightObject.StopHighlight(false);
                    rules[i].highlightObject.FillMaterial();
                }

            }
        }
        /// <summary>
        /// Called with true on a press, and with false on a release or a next step. The glow is
        /// cleared only if it was shown, and then the idle count restarts from zero.
        /// </summary>
        void ResetAll(bool isDrag)
        {
            if (isStartHighlight)
                InAactiveAllGlow();
            isStartHighlight = false;
            currentTime = 0;
            this.isDrag = isDrag;
        }
    }
    [System.Serializable]
    public class IndexObjectRule
    {
        public int ruleIndex;
        public bool isTaskDone;
    }
    /// <summary>
    /// Holds the cached components of one experiment object. Start fills it so that Active and
    /// InAactiveAllGlow do not look them up again.
    /// </summary>
    [System.Serializable]
    public class ObjectRule
    {
        public GameObject obj;
        public DragGameObject dragGameObject;
        public Collider collider;
        public HighlightObject highlightObject;
        public StaticObject staticObject;

    }
}
