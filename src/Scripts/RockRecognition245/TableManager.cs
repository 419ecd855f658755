/*
 * Controls which object groups of each rule are shown, with separate data per language index. Tool
 * calls enable one group by index within the magnifying, hammer or HCL rule and show it at once.
 * On every nextStep event, EnableObjects shows the enabled groups of done rules as read-only and
 * shows the current step's rule as editable. Everything else is hidden, and groups never enabled
 * stay hidden in every case.
 */
using UnityEngine;
using Template;

namespace RockRecognition245
{
    /// <summary>
    /// A rule's data for one language: the instruction index it belongs to, its object groups, and
    /// whether it is finished.
    /// </summary>
    [System.Serializable]
    public class TableRule
    {
        public int stepIndex;
        public ObjectStatus[] objectStatus;
        public bool isDone;
    }

    /// <summary>
    /// A set of objects shown together once isEnable is set.
    /// </summary>
    [System.Serializable]
    public class ObjectStatus
    {
        public GameObject[] objects;
        public bool isEnable;
    }
    [System.Serializable]
    public class RuleLanguae
    {
        public TableRule table;
    }

    /// <summary>
    /// Indexed by SettingsManager's LanguageIndex, so every rule needs an entry for each language
    /// index in use.
    /// </summary>
    [System.Serializable]
    public class Rule
    {
        public RuleLanguae[] ruleLanguae;
    }

    public class TableManager : MonoBehaviour
    {
        public int indexRuleMagnifying;
        public int indexRuleHCL;
        public int indexRuleHammer;
        
        public Rule[] rules;

        // Start is called before the first frame update
        void Start()
        {
            // Added in Start and removed in OnDestroy so the static event does not call a
            // destroyed manager.
            EventsManager.nextStep += EnableObjects;
        }

        void OnDestroy()
        {
            EventsManager.nextStep -= EnableObjects;
        }

        public void EnableForMagnifying(int index){
            EnableObject(rules[indexRuleMagnifying],index);
        }
        public void EnableForHammer(int index){
            EnableObject(rules[indexRuleHammer],index);
        }
        public void EnableForHCL(int index){
            EnableObject(rules[indexRuleHCL],index);
        }

        /// <summary>
        /// Marks only the current language's copy as done; other languages' copies keep their own
        /// flag.
        /// </summary>
        public void SetDone(int ruleIndex){
            rules[ruleIndex].ruleLanguae[SettingsManager.instance.LanguageIndex].table.isDone = true;
        }

        /// <summary>
        /// Marks the group enabled so later EnableObjects passes keep showing it, then activates
        /// its objects right away.
        /// </summary>
        void EnableObject(Rule rule, int index){
            rule.ruleLanguae[SettingsManager.instance.LanguageIndex].table.objectStatus[index].isEnable = true;
            foreach (var item in rule.ruleLanguae[SettingsManager.instance.LanguageIndex].table.objectStatus[index].objects)
            {
                item.SetActive(true);
            }
        }

        void EnableObjects(){
            foreach (var item in rules)
            {
                // Done takes priority over a step match: a done rule whose stepIndex equals the
                // current index still turns read-only.
                if(item.ruleLanguae[SettingsManager.instance.LanguageIndex].table.isDone){
                    SetActiveObjects(item,true,true);
                }
                else if(item.ruleLanguae[SettingsManager.instance.LanguageIndex].table.stepIndex == ListInstructionsManager.instance.currentIndex){
                    SetActiveObjects(item,true,false);
                }else{
                    SetActiveObjects(item,false,false);
                }
            }
        }

        void SetActiveObjects(Rule rule, bool active, bool readOnly){
            foreach (var item in rule.ruleLanguae[SettingsManager.instance.LanguageIndex].table.objectStatus)
            {
                if(item.isEnable){
                    foreach (var obj in item.objects)
                    {
                        obj.SetActive(active);
                        // Read-only input fields and non-interactable dropdowns keep finished
                        // answers visible but unchangeable.
                        if(obj.GetComponent<TMPro.TMP_InputField>()){
                            obj.GetComponent<TMPro.TMP_InputField>().readOnly = readOnly;
                        }
                        if(obj.GetComponent<TMPro.TMP_Dropdown>()){
                            obj.GetComponent<TMPro.TMP_Dropdown>().interactable = !readOnly;
                        }
                    }
                }else{
                    foreach (var obj in item.objects)
                    {
                        obj.SetActive(false);
                    }
                }
            }
        }
    }
}
