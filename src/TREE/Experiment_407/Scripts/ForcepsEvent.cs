/*
 * Keeps only the valid drop targets clickable for the forceps. Each Rule pairs an empty target
 * with a fill source, and ResetColliders reruns on fill, on empty and on mouse down.
 */
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using System;
using DG.Tweening.Core;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Template;
using UnityEngine.Video;
using UnityEngine;
namespace AreAllSeedsTheSame384
{
    [Serializable]
    public class Rule
    {
        public SimpleEmptySpoonItem emptyMaterial;
        public MaterialSpoonName fillMaterial;
    }

    public class ForcepsEvent : MonoBehaviour
    {
        public Rule[] rules;

        SimpleSpoon simpleSpoon;

        void Awake()
        {
            simpleSpoon = GetComponent<SimpleSpoon>();
        }

        void Start()
        {
            simpleSpoon.onFill.AddListener(ResetColliders);
            simpleSpoon.onEmpty.AddListener(ResetColliders);
        }

        void OnMouseDown()
        {
            ResetColliders();
        }

        /// <summary>
        /// While holding material, only the empty targets whose first rule names that material are
        /// enabled, and fill sources are left as they are; for example, holding X with rules for X
        /// and Y enables X's target and disables Y's. While empty, both colliders of a rule stay on
        /// until that rule's first empty rule is completed.
        /// </summary>
        void ResetColliders()
        {
            foreach (Rule item in rules)
            {
                if (simpleSpoon.isFill)
                {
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
