/*
 * Snaps this object onto one of several named holders when a trigger contact occurs, with each
 * holder's behaviour set by a FixObjectData entry. Awake copies the entries' names into itemsStr.
 * OnTriggerEnter uses the matching position to pick the entry, moves the object with DOTween,
 * updates drag and reposition state, marks the entry fixed and fires its event.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

namespace Template
{
    /// <summary>
    /// Unity sends trigger messages only when one of the two colliders has a Rigidbody, and this
    /// attribute keeps one on this object.
    /// </summary>
    [RequireComponent(typeof(Rigidbody))]
    public class FixObjectV1 : MonoBehaviour
    {
        public FixObjectData[] fixObjectData;
        public int testIndex; 
        string[] itemsStr;
        DragGameObject dragObject;
        RepostionObject repostionObject;
        RepostionObject1 repostionObject1;
       
        void Awake()
        {
            dragObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            // itemsStr keeps the same order as fixObjectData, so an index found in it addresses
            // the matching entry. Entries added after Awake are not matched.
            itemsStr = new string[fixObjectData.Length];
            for(int i = 0; i < fixObjectData.Length; i++)
            {
                itemsStr[i] = fixObjectData[i].otherName;
            }
        }

        void OnTriggerEnter(Collider other)
        {
            if (FindStringHelper.InArray(other.name,itemsStr))
            {
                int index = FindStringHelper.IndexInArray(other.name, itemsStr);
                // isFixed makes each entry act only once. Later contacts with the same holder are
                // ignored, while other holders can still fix the object.
                if(!fixObjectData[index].isFixed)
                {
                    if (InteractionTools.instance)
                    {
                        InteractionTools.instance.ActiveAll();
                    }
                    if (fixObjectData[index].shouldSetChild) { 
                        transform.SetParent(other.transform);
                    }
                    // World space targets fixOtherPos.position. Any other space moves the object
                    // to fixOtherPos.localPosition relative to its current parent, which is the
                    // holder when shouldSetChild is set.
                    if(fixObjectData[index].space == Space.World)
                    {
                        transform.DOMove(fixObjectData[index].fixOtherPos.position, fixObjectData[index].SpeedMove);
                    }
                    else
                    {
                        transform.DOLocalMove(fixObjectData[index].fixOtherPos.localPosition, fixObjectData[index].SpeedMove);
                    }

                    if(fixObjectData[index].blockDrag)
                    {
                        // dragObject is not null-checked, so any entry with blockDrag needs a
                        // DragGameObject on this object.
                        dragObject.blockDrag = true;
                    }
                    if(repostionObject)
                    {
                        // Repositioning is switched off instead of the component being disabled,
                        // so RepostionObject stops pulling the object back.
                        repostionObject.ActiveRepostion = false;
                    }
                    fixObjectData[index].isFixed = true;
                    fixObjectData[index].fixEvent.Invoke();
                }
            }
        }
        [ContextMenu("Test")]
        public void Test()
        {
            if (!fixObjectData[testIndex].isFixed)
            {
                fixObjectData[testIndex].fixEvent.Invoke();
                if (fixObjectData[testIndex].space == Space.World)
                {
                    transform.DOMove(fixObjectData[testIndex].fixOtherPos.position,  fixObjectData[testIndex].SpeedMove);
                }
                else
                {
                    transform.DOMove(fixObjectData[testIndex].fixOtherPos.localPosition, fixObjectData[testIndex].SpeedMove);
                }

                if (fixObjectData[testIndex].blockDrag)
                {
                    dragObject.blockDrag = true;
                }
                if (repostionObject)
                {
                    repostionObject.ActiveRepostion = false;
                }
                fixObjectData[testIndex].isFixed = true;

            }
        }

        public void RotateAfterFix(float rotationz)
        {
            transform.rotation = Quaternion.Euler(0, 0, rotationz);
        }
    }
}
