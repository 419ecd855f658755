/*
 * At each instruction step, shows the buttons tied to that step that have not been clicked yet and
 * hides the buttons of steps still ahead. Listeners added in Start record each rule's clicks, and
 * activeObjects reruns the rules every time EventsManager.nextStep fires.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace Net2 {
    [System.Serializable]
    public class Objects
    {
        public Button[] active;
        public bool[] stateClick;
        public int stepIndex;
        public bool done;
    }

    public class EnableOnce : MonoBehaviour
    {
        public Objects[] rules;

        void Start()
        {
            EventsManager.nextStep += activeObjects;

            foreach (var rule in rules)
            {
                int count = rule.active.Length;
                rule.stateClick = new bool[count];
                for (int i = 0; i < count; i++)
                {
                    // Passing i through a parameter gives each listener its own index; a lambda
                    // capturing the loop's i directly would share one variable.
                    change(rule, i);
                }
            }
        }

        void OnDestroy()
        {
            EventsManager.nextStep -= activeObjects;
        }

        void change(Objects obj, int index)
        {
            obj.active[index].onClick.AddListener(() =>
            {
                obj.stateClick[index] = true;
            });
        }

        void activeObjects()
        {
            // Rule order matters, because the first rule matching the current index stops the loop
            // and later rules are not hidden on that pass. Example: with current index 3 and rules
            // for 1, 3 and 5, rule 1 is marked done, rule 3 shows its unclicked buttons, and rule
            // 5 is left untouched.
            foreach (var rule in rules)
            {
                if (!rule.done)
                {
                    if (rule.stepIndex == ListInstructionsManager.instance.currentIndex)
                    {
                        int count = rule.active.Length;
                        for (int i = 0; i < count; i++)
                        {
                            if (!rule.stateClick[i])
                            {
                                rule.active[i].gameObject.SetActive(true);
                            }
                        }
                        break;
                    }
                    else if (rule.stepIndex <= ListInstructionsManager.instance.currentIndex)
                    {
                        // Past steps are only flagged done; their buttons keep whatever state they
                        // had.
                        rule.done = true;
                    }
                    else
                    {
                        foreach (var but in rule.active)
                        {
                            but.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

}
