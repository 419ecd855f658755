/*
 * Each call toggles between invoking On and Off, starting with On, and turns the object 45 degrees
 * one way or the other about its local Z axis.
 */
using Template;
using UnityEngine;
using PopcornPressure_DORDEREN_12;
using UnityEngine.Events;
using DG.Tweening;

namespace PopcornPressure_DORDEREN_12
{
    #region S
    public class SwitchOnOff : MonoBehaviour
    {
        bool switcher = true;
        public UnityEvent On;
        public UnityEvent Off;

        public void Switcher()
        {
            if (switcher)
            {
                On.Invoke();
                switcher = false;
                // The rotation is added to the current one, so an On followed by an Off returns
                // the switch to where it started.
                transform.DORotate(new Vector3(0, 0, 45), .1f, RotateMode.LocalAxisAdd);
            }
            else
            {
                Off.Invoke();
                switcher = true;
                transform.DORotate(new Vector3(0, 0, -45), .1f, RotateMode.LocalAxisAdd);
            }
        }
    }
    #endregion
}
