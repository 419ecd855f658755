/*
 * Animates a spatula's mixing motion with DOTween. A sequence moves it to posToMove and turns it
 * to roationValue's angles. It then follows a linear 3D path through the positions captured from
 * path in Start. An optional RotateObject spins during the path, and step switching in
 * EventsManager is disabled for the whole run. On completion, an optional ShrinkObject plays,
 * completed is set, switching is re-enabled and the rotation is eased back to its start. The two
 * PlayMixAnimation overloads differ mainly in firing endMix or a given callback.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

namespace Template
{
    public class SpatulaMixAnmation : MonoBehaviour
    {
        [SerializeField]
        private Transform[] path;
        /// <summary>
        /// World positions snapshotted in Start; moving the path transforms later does not change
        /// the route, and Start must run before any PlayMixAnimation call.
        /// </summary>
        private Vector3[] currentPath;

        [SerializeField]
        private Transform posToMove;

        [SerializeField]
        private Transform roationValue;
        /// <summary>
        /// Used as the duration of the rotate tween, while timeMove is the duration of the move
        /// tween.
        /// </summary>
        public float timeBeforStart = 1f;
        public float timeMove=1f;
        /// <summary>
        /// Passed to DOPath as the path's duration in seconds.
        /// </summary>
        public float speedRotation = 4f;

        public float timeInRotation = 4f;
        [SerializeField]
        public bool testOnStart;
        [SerializeField]
        public RotateObject rotaeObject;
        [SerializeField]
        ShrinkObject shrinkObject;
        public bool shouldResetRotation = true;
        /// <summary>
        /// Euler angles from Start, which the transform is tweened back to over 1 second when
        /// shouldResetRotation is set.
        /// </summary>
        Vector3 startRot;
        public delegate void VoidCallback();
        VoidCallback onComplete;
        public UnityEvent endMix;
        /// <summary>
        /// Set true after the path finishes; nothing here sets it back to false.
        /// </summary>
        public bool completed;
        // Start is called before the first frame update
        void Start()
        {
            currentPath = new Vector3[path.Length];
            for (int i = 0; i < path.Length; i++)
            {
                currentPath[i] = path[i].position;
            }
            startRot = transform.rotation.eulerAngles;
            if (testOnStart)
            {
                PlayMixAnimation();
            }
        }

        public void StopAnimation()
        {
            // Kills the tweens that target this transform, completing them first so they jump to
            // their end values.
            transform.DOKill(true);
        }

        public void PlayMixAnimation()
        {
            // EventsManager may be absent from the scene, so each call to it is guarded.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            DOTween.Sequence().
                           Append(transform.DOMove(posToMove.position, timeMove)).
                           Append(transform.DORotate(roationValue.eulerAngles, timeBeforStart)).
                           OnComplete(() =>
                           {
                              
                               if (rotaeObject)
                               {
                                   rotaeObject.shouldRotate = true;
                               }

                               // Uses linear segments in full 3D with path resolution 10 and no
                               // gizmo colour.
                               transform.DOPath(currentPath, speedRotation, PathType.Linear, PathMode.Full3D, 10, null)
                               .OnComplete(() =>
                               {
                                   if(shrinkObject)
                                   {
                                       shrinkObject.Play();
                                   }
                                   // Set before endMix fires, so listeners already see completed
                                   // as true.
                                   completed = true;
                                   endMix.Invoke();
                                   if (EventsManager.instance)
                                   {
                                       EventsManager.instance.EnableSwitchStepsOrder1();
                                   }
                                   if (shouldResetRotation)
                                   {
                                       transform.DORotate(startRot, 1);
                                   }
                                   if (rotaeObject)
                                   {
                                       rotaeObject.shouldRotate = false;
                                   }

                               });
                           });
        }
        /// <summary>
        /// Runs the same motion but calls the given callback instead of endMix. The spinner is
        /// stopped before the callback, and completed is set only after it, so the callback still
        /// sees the earlier value. The callback must not be null.
        /// </summary>
        public void PlayMixAnimation(VoidCallback onComplete)
        {
            this.onComplete = onComplete;
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            DOTween.Sequence().
                          Append(transform.DOMove(posToMove.position, timeMove)).
                          Append(transform.DORotate(roationValue.eulerAngles, timeBeforStart)).
                          OnComplete(() =>
                          {
                              
                              if (rotaeObject)
                              {
                                  rotaeObject.shouldRotate = true;
                              }

                              transform.DOPath(currentPath, speedRotation, PathType.Linear, PathMode.Full3D, 10, null)
                              .OnComplete(() =>
                              {
                                  if (rotaeObject)
                                  {
                                      rotaeObject.shouldRotate = false;
                                  }
                                  if (shrinkObject)
                                  {
                                      shrinkObject.Play();
                                  }
                                  onComplete();
                                  if (EventsManager.instance)
                                  {
                                      EventsManager.instance.EnableSwitchStepsOrder1();
                                  }
                                  completed = true;
                                  if (shouldResetRotation)
                                  {
                                      transform.DORotate(startRot, 1);
                                  }

                              });
                          });
        }
    }
}
