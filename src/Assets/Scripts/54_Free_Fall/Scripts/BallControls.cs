/*
 * Controls which of two ball groups the user can drag by toggling each ball's blockDrag flag, and
 * tracks whether every ball in a group has been thrown. ActiveNext opens the second group when
 * only the first is fully thrown, or the first when only the second is. Other code reaches it
 * through the static instance set in Awake.
 */
using UnityEngine;

namespace FreeFall
{
    public class BallControls : MonoBehaviour
    {
        public static BallControls instance;
        public BallPhysics[] balls1;
        public BallPhysics[] balls2;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Passing true unblocks dragging, so value is inverted before it is stored in blockDrag.
        /// </summary>
        public void Active1(int index, bool value)
        {
           balls1[index].dragGameObject.blockDrag = !value;
        }
        public void Active2(int index, bool value)
        {
            balls2[index].dragGameObject.blockDrag = !value;
        }
        public void Active1(bool value)
        {
            foreach (var item in balls1)
            {
                item.dragGameObject.blockDrag = !value;
            }
        }
        public void Active2(bool value)
        {
            foreach (var item in balls2)
            {
                item.dragGameObject.blockDrag = !value;
            }
        }

        public void DisableOthersMetal()
        {
            Active1(false);
        }
        public void DisableOthersCork()
        {
            Active2(false);
        }

        public void ActiveNext()
        {
            // t ends true only if balls1 is non-empty and every ball has isThrew set; an empty
            // array leaves it false.
            var t = false;
            for (int i = 0; i < balls1.Length; i++)
            {
                if(balls1[i].isThrew == false)
                {
                    t = false;
                    break;
                }
                t = true;
            }

            var t1 = false;
            for (int i = 0; i < balls2.Length; i++)
            {
                if(balls2[i].isThrew == false)
                {
                    t1 = false;
                    break;
                }
                t1 = true;
            }
            
            // When both groups or neither are finished, no group is changed.
            if(t && !t1)
            {
                Active2(true);
            }
            if(!t & t1)
            {
                Active1(true);
            }
        }

        /// <summary>
        /// Same rule as in ActiveNext: false for an empty array or for any unthrown ball.
        /// </summary>
        public bool Balls1Done()
        {
            var t = false;
            for (int i = 0; i < balls1.Length; i++)
            {
                if(balls1[i].isThrew == false)
                {
                    t = false;
                    break;
                }
                t = true;
            }
            return t;
        }
        public bool Balls2Done()
        {
            var t1 = false;
            for (int i = 0; i < balls2.Length; i++)
            {
                if(balls2[i].isThrew == false)
                {
                    t1 = false;
                    break;
                }
                t1 = true;
            }
            return t1;
        }
    }
}
