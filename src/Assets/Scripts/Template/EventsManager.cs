/*
 * Acts as a central event hub: each public method raises one static event, so a caller reaches it
 * through the instance set in Awake and every subscribed listener runs. Methods check for null
 * before invoking because raising an event with no subscribers would throw a
 * NullReferenceException. Since the events are static, subscriptions outlive any single
 * EventsManager and are not cleared when one is destroyed, so listeners must unsubscribe
 * themselves. Several methods raise events whose names differ from their own, so callers should
 * pair them by the code rather than by the names.
 */
using UnityEngine;

namespace Template
{ 
    public class EventsManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so calls made through it before this component has woken will find it
        /// null.
        /// </summary>
        public static EventsManager instance;
        #region delegre
        /// <summary>
        /// Delegates with no parameters serve as plain signals; the ones taking an int pass an
        /// index through to every listener unchanged.
        /// </summary>
        public delegate void NextStep();
        public static event NextStep nextStep;
        public delegate void NextStepOrder(int index);
        public static event NextStepOrder nextStepOrder;
        public delegate void NextStepOrder1();
        public static event NextStepOrder1 nextStepOrder1;
        public delegate void NextStepOrder2();
        public static event NextStepOrder2 nextStepOrder2;
        public delegate void NextStepOrder3(int index);
        public static event NextStepOrder3 nextStepOrder3;
        public delegate void NextStepOrder4();
        public static event NextStepOrder4 nextStepOrder4;
        public delegate void NextStepOrder5();
        public static event NextStepOrder5 nextStepOrder5;
        public delegate void NextStepOrder6();
        public static event NextStepOrder6 nextStepOrder6;
        public delegate void NextStepOrder7();
        public static event NextStepOrder7 nextStepOrder7;

        public delegate void ColorPipe();
        public static event ColorPipe colorPipe;

        public delegate void TimeOut();
        public static event TimeOut timeOut;

        public delegate void FillDryItem();
        public static event FillDryItem fillDryItem;

        public delegate void EmptyDryItem(int index);
        public static event EmptyDryItem emptyDryItem;

        public delegate void RepostionObjects();
        public static event RepostionObjects repostionObjects;

        public delegate void RemovePiked();
        public static event RemovePiked removePiked;

        public delegate void PauseExp();
        public static event PauseExp psuseExp;

        public delegate void ResumExp();
        public static event ResumExp resumExp;

        public delegate void SwitchOff();
        public static event SwitchOff disableSwitchStepsOrder;

        public delegate void SwitchOn();
        public static event SwitchOn enableSwitchStepsOrder;

        /// <summary>
        /// Reuses the SwitchOff and SwitchOn delegate types, so this second pair of events shares
        /// their empty signature.
        /// </summary>
        public static event SwitchOff disableSwitchStepsOrder1;

        public static event SwitchOn enableSwitchStepsOrder1;

        public delegate void OpenPanel(SwitchOpenButton switchOpenButton);
        public static event OpenPanel openPanel;

        #endregion

        private void Awake()
        {
            instance = this;
        }
        /// <summary>
        /// Forwards the clicked SwitchOpenButton so listeners can tell which button asked for a
        /// panel.
        /// </summary>
        public void onOpenPanel(SwitchOpenButton switchOpenButton)
        {
            if (openPanel != null)
                openPanel(switchOpenButton);
        }
        public void DisableSwitchStepsOrder()
        {

            if (disableSwitchStepsOrder != null)
                disableSwitchStepsOrder();
        }
        public void EnableSwitchStepsOrder()
        {

            if (enableSwitchStepsOrder != null)
                enableSwitchStepsOrder();
        }

        public void DisableSwitchStepsOrder1()
        {

            if (disableSwitchStepsOrder1 != null)
                disableSwitchStepsOrder1();
        }
        public void EnableSwitchStepsOrder1()
        {

            if (enableSwitchStepsOrder1 != null)
                enableSwitchStepsOrder1();
        }
        /// <summary>
        /// Raises psuseExp, the event listeners must subscribe to in order to react to a pause.
        /// </summary>
        public void Pause()
        {
            if (psuseExp != null)
                psuseExp();
        }
        public void Resum()
        {
            if (resumExp != null)
                resumExp();
        }
        public void RepostionTools()
        {
            if (repostionObjects != null)
                repostionObjects();
        }
        public void RemovePicked()
        {
            if (removePiked != null)
                removePiked();
        }

        public void EventNextStep()
        {
            if (nextStep != null)
                nextStep();
        }
        /// <summary>
        /// Passes the index straight to the listeners without any range check.
        /// </summary>
        public void EventNextStepOrder(int index)
        {
            if (nextStepOrder != null)
                nextStepOrder(index);
        }
        /// <summary>
        /// This parameterless overload raises nextStepOrder1, not nextStepOrder, so choosing
        /// EventNextStepOrder() or EventNextStepOrder(5) decides which listeners run.
        /// </summary>
        public void EventNextStepOrder()
        {
            if (nextStepOrder1 != null)
                nextStepOrder1();
        }
        public void EventNextStepOrder2()
        {
            if (nextStepOrder2 != null)
                nextStepOrder2();
        }
        public void EventNextStepOrder3(int index)
        {
            if (nextStepOrder3 != null)
                nextStepOrder3(index);
        }
        public void EventNextStepOrder4()
        {
            if (nextStepOrder4 != null)
                nextStepOrder4();
        }
        public void EventNextStepOrder5()
        {
            if (nextStepOrder5 != null)
                nextStepOrder5();
        }
        public void EventNextStepOrder6()
        {
            if (nextStepOrder6 != null)
                nextStepOrder6();
        }
        public void EventNextStepOrder7()
        {
            if (nextStepOrder7 != null)
                nextStepOrder7();
        }
        /// <summary>
        /// Raises colorPipe, not a timer event, so listeners must subscribe to colorPipe to react
        /// to the timer starting.
        /// </summary>
        public void StartTimer()
        {
            if (colorPipe != null)
                colorPipe();
        }
        /// <summary>
        /// Raises timeOut; multicast listeners run in subscription order, and an exception in one
        /// stops the rest.
        /// </summary>
        public void EndTimer()
        {
            if (timeOut != null)
                timeOut();
        }
        public void FillDryItems()
        {
            if (fillDryItem != null)
                fillDryItem();
        }
        public void EmptyDryItems(int index)
        {
            if (emptyDryItem != null)
                emptyDryItem(index);
        }

        
        
    }
}
