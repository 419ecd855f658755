/*
 * Snaps a dragged object onto a holder when their triggers meet. The holder is matched by name,
 * this object is parented to it, dragging and repositioning are switched off, and a DOTween move
 * carries the object to the holder's point. Per-holder data lives in parallel arrays indexed
 * through GetIndex. The active and inactive object lists and the events run after the move starts.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

namespace Template
{
    public class FixObject : MonoBehaviour
    {
        public bool isFixed;
        [SerializeField]private float SpeedMove = 2f;
        public string otherName;
        public string[] otherTriggerNames;
        [SerializeField] public FixPostion fixPostion;
        [SerializeField] public FixPostion[] fixPostions;
        public UnityEvent[] postionEvent;
        [SerializeField] GameObject[] activeObjects;
        [SerializeField] GameObject[] inAactiveObjects;
        public UnityEvent objectFixedEvent;

        DragGameObject dragGameObject;
        RepostionObject repostionObject;

        void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }
         void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == otherName || IsInNames(other.gameObject.name))
            {
                // Parenting happens for any matching name, even when no DragGameObject is present
                // and the rest is skipped.
                transform.SetParent(other.transform);
                if (dragGameObject)
                {
                    isFixed = true;
                    dragGameObject.blockDrag = true;

                    if(repostionObject)
                    {
                        repostionObject.enabled = false;
                    }
                    // A FixPostion on the holder takes priority. The fixPostions array is used
                    // only when the holder has none.
                    fixPostion = other.GetComponent<FixPostion>();
                    if(fixPostion)
                        transform.DOMove(fixPostion.point.position, SpeedMove);
                    else if(fixPostions.Length > 0)
                    {
                        // The index comes from the holder's place in otherTriggerNames, so
                        // fixPostions must follow the same order.
                        transform.DOMove(fixPostions[GetIndex(other.gameObject.name)].point.position, SpeedMove);
                    }
                    ActiveObjects(true);
                    InActiveObjects();
                    // postionEvent is optional per index, and an index past its end invokes
                    // nothing.
                    if(GetIndex(other.gameObject.name) < postionEvent.Length && postionEvent.Length > 0)
                    postionEvent[GetIndex(other.gameObject.name)].Invoke();
                    objectFixedEvent.Invoke();
                }
            }
        }

        void ActiveObjects(bool value)
        {
            foreach(GameObject item in activeObjects)
            {
                item.SetActive(value);
            }
        }
        void InActiveObjects()
        {
            foreach (GameObject item in inAactiveObjects)
            {
                item.SetActive(false);
            }
        }
        public bool IsInNames(string other)
        {
            foreach (string str in otherTriggerNames)
            {
                if (str == other)
                    return true;
            }
            return false;
        }

        public int GetIndex(string name)
        {
            for(int i = 0; i < otherTriggerNames.Length; i++)
            {
                if (otherTriggerNames[i] == name)
                {
                    return i;
                }
            }

            // Unlisted names map to 0. A holder matched only through otherName therefore uses the
            // first fixPostions entry and the first postionEvent.
            return 0;
        }








        [ContextMenu("TestPostion")]
        public void TestLensPostion()
        {
            transform.position = fixPostion.point.position;
        }
    }
}
