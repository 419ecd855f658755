/*
 * Tweens a cap object between marker transforms over duration seconds using DOTween. Start records
 * where the cap began so CloseCap can return it, isOpen lets OpenCap and CloseCap run only
 * alternately, and a click opens toward the marker at currentIndex.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class BottleCap1 : MonoBehaviour
    {
        [SerializeField] GameObject obj;
        [SerializeField] Transform[] pos;

        public float duration;

        public int currentIndex;
        public int CurrentIndex { get => currentIndex; set => currentIndex = value; }
        public bool isOpen;

        public UnityEvent openCap;

        Vector3 initPos;
        // Start is called before the first frame update
        void Start()
        {
            // Captured once here, so CloseCap moves the cap back to where it sat when the scene
            // started.
            initPos = obj.transform.position;
        }

        public void OpenCapByOrder()
        {
            obj.transform.DOMove(new Vector3(pos[currentIndex].transform.position.x, pos[currentIndex].transform.position.y, pos[currentIndex].transform.position.z), duration);
            // Advancing the index makes the next call, or the next click, aim at the following
            // marker; this path leaves isOpen unchanged.
            currentIndex++;
        }

        public void OpenCap(int index)
        {
            if (!isOpen)
            {
                obj.transform.DOMove(new Vector3(pos[index].transform.position.x, pos[index].transform.position.y, pos[index].transform.position.z), duration);
                isOpen = true;
                openCap.Invoke();
            }
        }

        public void CloseCap()
        {
            if (isOpen)
            {
                obj.transform.DOMove(initPos, duration);
                isOpen = false;
            }
        }
        private void OnMouseDown()
        {
            OpenCap(currentIndex);
        }
    }
}
