/*
 * Moves one object to one of several preset transforms with a DOTween tween, either immediately by
 * an internal counter or after a fixed delay by an explicit index. Both paths advance the same
 * currentIndex, so mixing them shifts where the next ordered move goes.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;


namespace Template
{
    public class ReturnObjectTime : MonoBehaviour
    {
        [SerializeField] GameObject obj;
        [SerializeField] Transform[] pos;
        public float waitingTime;
        public float duration;
        //For Paper Content and all
        public int currentIndex = 0;
        public int CurrentIndex
        {
            get { return currentIndex; }
            set
            {
                currentIndex = value;
            }
        }
        //FOr Paper Content
        public void OpenCapByOrder()
        {
            // Moves to the slot at currentIndex and then advances it, so repeated calls walk pos
            // in order; a call past the last slot throws IndexOutOfRangeException.
            obj.transform.DOMove(new Vector3(pos[currentIndex].transform.position.x, pos[currentIndex].transform.position.y, pos[currentIndex].transform.position.z), duration);
            currentIndex++;
        }


        //For generl Components
        public void OpenCap(int index)
        {
            StartCoroutine(Oppenner(index));
        }
        /// <summary>
        /// Waits waitingTime seconds before tweening to pos[index]. Starting this again before an
        /// earlier wait ends runs both, and the later tween takes over the motion.
        /// </summary>
        IEnumerator Oppenner(int index)
        {
            yield return new WaitForSeconds(waitingTime);
            obj.transform.DOMove(new Vector3(pos[index].transform.position.x, pos[index].transform.position.y, pos[index].transform.position.z), duration);
            // Counts up even though the index came from the caller, so an ordered call made
            // afterwards starts one slot further on.
            currentIndex++;
        }
    }
}
