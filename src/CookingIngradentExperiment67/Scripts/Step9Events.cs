/*
 * Keeps scene-wide flags, reached through a static instance, for two fixed parts and two syringe
 * presses. SetCamera focuses camera target 0 only once both fixed flags are true. The press flags
 * are stored but not read in this class.
 */
using Template;
using UnityEngine;

namespace FluidsInMotionProperties67
{
    public class Step9Events : MonoBehaviour
    {
        public static Step9Events instance;
        public CameraFucosOnObject onObject;
        private void Awake()
        {
            instance = this;
        }

        public bool isFixed1;
        public bool isFixed2;
        public bool pressSyringe1;
        public bool pressSyringe2;

        public bool IsFixed1
        {
            get { return isFixed1; }
            set
            {
                isFixed1 = value;
            }
        }
        public bool IsFixed2
        {
            get { return isFixed2; }
            set
            {
                isFixed2 = value;
            }
        }
        public bool PressSyringe1
        {
            get { return pressSyringe1; }
            set
            {
                pressSyringe1 = value;
            }
        }
        public bool PressSyringe2
        {
            get { return pressSyringe2; }
            set
            {
                pressSyringe2 = value;
            }
        }

        /// <summary>
        /// Callers can invoke this after setting either fixed flag; it does nothing until both are
        /// set.
        /// </summary>
        public void SetCamera()
        {
            if (isFixed1 && isFixed2)
            {
                onObject.FocusOn(0);
            }
        }
    }
}
