/*
 * Turns spoon-target colliders on and off to match the spoon's state. It re-runs on fill, on empty
 * and on a click of this object. While the spoon holds material, only empty targets whose first
 * rule names that material can be clicked, and fill sources are left as they are. While the spoon
 * is empty, both targets of each unfinished rule are enabled and those of finished rules are
 * disabled.
 */
using UnityEngine;
using Template;

namespace ScienceSkillClassification528
{
    [System.Serializable]
    public class Rule
    {
        public SimpleEmptySpoonItem emptyMaterial;
        public MaterialSpoonName fillMaterial;
    }
    public class ForcepsEvent : MonoBehaviour
    {
        public Rule[] rules;
        SimpleSpoon simpleSpoon;
        private void Awake()
        {
            simpleSpoon = GetComponent<SimpleSpoon>();

        }
        private void Start()
        {
            simpleSpoon.onFill.AddListener(ResetColliders);
            simpleSpoon.onEmpty.AddListener(ResetColliders);
        }
        private void OnMouseDown()
        {
            ResetColliders();
        }
        void ResetColliders()
        {
            foreach (var item in rules)
            {
                if (simpleSpoon.isFill)
                {

                    // Only emptyRules[0] is compared, so each target must list its material as its
                    // first rule.
                    if (simpleSpoon.currenMaterialtName == item.emptyMaterial.emptyRules[0].materialName)
                    {
                        item.emptyMaterial.GetComponent<BoxCollider>().enabled = true;
                    }
                    else
                    {
                        item.emptyMaterial.GetComponent<BoxCollider>().enabled = false;

                    }
                }
                else
                {
                    // A target's finished state comes from the completed flag of its first rule.
                    if (!item.emptyMaterial.emptyRules[0].completed)
                    {
                        item.emptyMaterial.GetComponent<BoxCollider>().enabled = true;
                        item.fillMaterial.GetComponent<BoxCollider>().enabled = true;
                    }
                    else
                    {
                        item.emptyMaterial.GetComponent<BoxCollider>().enabled = false;
                        item.fillMaterial.GetComponent<BoxCollider>().enabled = false;
                    }

                }

            }
        }
    }
}
