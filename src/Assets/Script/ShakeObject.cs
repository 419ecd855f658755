/*
 * Moves this object along a local axis with DOTween. On Start it tweens local Y to -enValue, then
 * after 0.1 seconds kills that tween and tweens local Y to +enValue. Shake moves the chosen axis
 * to enValue instead. The targets are absolute local coordinates, not offsets from the current
 * position.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Template
{
    public class ShakeObject : MonoBehaviour
    {
       public enum AXIS
        {
            X,Y,Z
        }

        public bool shouldShake;
        public float timeDuaration;
        public float enValue;
        public AXIS aXIS;
        private void Start()
        {
            StartCoroutine(Move());
        }
        public void Shake()
        {
            switch (aXIS)
            {
                case AXIS.X:
                    transform.DOLocalMoveX(enValue, timeDuaration); 
                    break;
                case AXIS.Y:
                    transform.DOLocalMoveY(enValue, timeDuaration);
                    break;
                case AXIS.Z:
                    transform.DOLocalMoveZ(enValue, timeDuaration)
                        .Loops();
                    break;
                default:
                    break;
            }
        }
        public IEnumerator Move()
        {
       
            transform.DOLocalMoveY(-enValue, timeDuaration);

            yield return new WaitForSeconds(0.1f);


            // Stops the first tween where it is, without completing it, so the second tween starts
            // from that point.
            transform.DOKill();
            transform.DOLocalMoveY(enValue, timeDuaration);
        }

        public void Y()
        {

        }
    }
}
