/*
 * Reacts to a named material being emptied into this object, in one of two modes. With useRules,
 * emptyRules form an ordered sequence. ApplyEmpty accepts only the current rule's material, and
 * only at that rule's instruction step. It then activates the rule's fill objects, tints its
 * colored materials, raises onEmpty and moves on to the next rule. Without rules, any name listed
 * in emptyWithoutRules triggers that entry in any order. FixObjectSpoon acts on the rule just
 * applied, so it belongs after a successful ApplyEmpty.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    [System.Serializable]
    public class EmptyRules
    {
        public string materialName;
        public int stepIndex;
        public Color changeColor;
        public float durationChangeColor;
        public GameObject[] coloredMaterial;
        public GameObject[] FillObject;
        public bool shouldFixWhenEmpty;
        public bool shouldRotationWhenEmpty;
        public float timeEmpty;
        public float speedMove;
        public float speedRotation;
        public UnityEvent onEmpty;
        public UnityEvent onEndRotate;
        public Transform emptyPos;
        public bool completed;
        public bool resetRotate;

    }

    [System.Serializable]
    public class EmptyWithoutRules
    {
        public bool active = true;
        public string materialName;
        public GameObject[] items;
        public UnityEvent onEmpty;
    }

    public class SimpleEmptySpoonItem : MonoBehaviour
    {
        public bool useRules = false;
        [Header("Use Rules")]
        public EmptyRules[] emptyRules;
        [Header("DontUseRules")]
        public EmptyWithoutRules[] emptyWithoutRules;
        /// <summary>
        /// The next rule ApplyEmpty waits for. After a success, currentIndex - 1 is the rule that
        /// FixObjectSpoon and ReEnable use.
        /// </summary>
        public int currentIndex = 0;
        Transform currentTransform = null;
        string[] itemsStr;


        private void Awake()
        {
            // Cached names share indexes with emptyWithoutRules, so a name lookup finds the
            // matching entry.
            itemsStr = new string[emptyWithoutRules.Length];

            for (int i = 0; i < emptyWithoutRules.Length; i++)
            {
                itemsStr[i] = emptyWithoutRules[i].materialName;
            }

        }

        public void SetTransformSpoon(Transform t)
        {
            currentTransform = t;

        }

        public void FixObjectSpoon(Transform objTransform)
        {
            // Does nothing before any rule has been applied (currentIndex 0) or when the index is
            // past the rules.
            if (currentIndex - 1 < 0 || currentIndex - 1 >= emptyRules.Length)
                return;
            if (emptyRules[currentIndex - 1].shouldFixWhenEmpty)
            {
                // Locks the object: no dragging, no automatic return and no rotation on drag. It
                // then tweens the object to emptyPos over speedMove seconds, and ReEnable undoes
                // the lock after timeEmpty.
                objTransform.GetComponent<DragGameObject>().blockDrag = true;
                objTransform.GetComponent<RepostionObject>().ActiveRepostion = false;
                objTransform.GetComponent<RotateWhenDrag>().enabled = false;
                objTransform.DOMove(emptyRules[currentIndex - 1].emptyPos.position, emptyRules[currentIndex - 1].speedMove);
    
                StartCoroutine(ReEnable(objTransform, currentIndex - 1));
            }

            // The rotation tween is independent of the lock above and lasts speedRotation seconds.
            if (emptyRules[currentIndex - 1].shouldRotationWhenEmpty)
            {
                objTransform.DORotateQuaternion(emptyRules[currentIndex - 1].emptyPos.rotation, emptyRules[currentIndex - 1].speedRotation);

 
            }
        }

        public bool ApplyEmpty(string materialName)
        {
            if (useRules)
            {
               
                    // Returns false once all rules are used, or when the step or material does not
                    // match, and leaves currentIndex unchanged. For example, with rules for steps
                    // 3 and 5, a matching empty at step 3 advances to rule 1, which then accepts
                    // only at step 5.
                    if (currentIndex >= emptyRules.Length)
                        return false;
                    if (ListInstructionsManager.instance.currentIndex == emptyRules[currentIndex].stepIndex &&
                       materialName == emptyRules[currentIndex].materialName)
                    {
                        foreach (GameObject g in emptyRules[currentIndex].FillObject)
                            g.SetActive(true);

                        // Each colored object's material is tweened to changeColor over
                        // durationChangeColor seconds.
                        foreach (GameObject g in emptyRules[currentIndex].coloredMaterial)
                            g.GetComponent<Renderer>().material.DOColor(emptyRules[currentIndex].changeColor, emptyRules[currentIndex].durationChangeColor);
                        emptyRules[currentIndex].completed = true;
                        emptyRules[currentIndex].onEmpty.Invoke();
                        currentIndex++;
                        return true;

                    }
                
                
            }
            else
            {
                // The index is looked up before the membership test but is used only when the name
                // is present.
                int index = FindStringHelper.IndexInArray(materialName, itemsStr);
                if (FindStringHelper.InArray(materialName, itemsStr))
                {
                    foreach (GameObject g in emptyWithoutRules[index].items)
                        g.SetActive(true);
                    emptyWithoutRules[index].onEmpty.Invoke();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Waits timeEmpty seconds, then restores dragging and automatic return. Rotation on drag
        /// comes back only if resetRotate is set, and onEndRotate fires in either case.
        /// </summary>
        IEnumerator ReEnable(Transform t, int index)
        {
            yield return new WaitForSeconds(emptyRules[index].timeEmpty);
            t.GetComponent<DragGameObject>().blockDrag = false;

            t.GetComponent<RepostionObject>().ActiveRepostion = true;
            if (emptyRules[index].resetRotate)
                t.GetComponent<RotateWhenDrag>().enabled = true;
            emptyRules[index].onEndRotate.Invoke();
        }



    }

}
