/*
 * Keeps a draggable object on a circle around a center, turns it to face the center, and parks a
 * text panel just outside it that shows the object's angle around the center as a whole number.
 * While the sibling DragTopDown allows movement, Update snaps the object back to the radius
 * measured in Start each frame. On mouse release, OnMouseUp checks the unrounded angle against min
 * and max. It then either shows a localized hint or runs NextStep, which locks dragging and
 * completes the f3 step after a wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Template;

namespace Net2
{
    public class CirculerMovment : MonoBehaviour
    {
        [SerializeField] Transform center;
        [SerializeField] Transform ref0, ref1;
        [SerializeField] Transform textPanel;
        [SerializeField] TMP_Text text;
        /// <summary>
        /// y and yT are local heights forced on the object and on the text panel after each snap,
        /// so both stay on fixed planes whatever height the drag produced.
        /// </summary>
        [SerializeField] float y, yT;
        public CameraFucosOnObject focus;
        public ZoomButton focusButton;
        public GameObject messageObject ;
        public TMP_Text messageText;
        public int waitTime;
        [Space]
        public bool haveValue ;
        /// <summary>
        /// Inclusive bounds, in degrees, that the raw angle must fall within for a release to
        /// count; they are compared before the display rounding.
        /// </summary>
        public int min, max;
        float angle;
        float rad;

        void Start()
        {
            // The radius is taken once from the starting placement, so where the object sits in
            // the scene sets the circle's size.
            rad = Vector3.Distance(transform.position, center.position);
            transform.LookAt(new Vector3(center.position.x, transform.position.y, center.position.z));
        }
        void Update()
        {
            // The panel is tilted -90 degrees about x while the main camera sits exactly at
            // focus.init's position and stands upright otherwise; this runs before the movement
            // check, so it keeps following the camera after dragging is locked.
            if (focus.init.position == FPSManager.instance.mainCamera.transform.position)
            {
                textPanel.eulerAngles = new Vector3(-90, textPanel.eulerAngles.y, textPanel.eulerAngles.z);
            }
            else
            {
                textPanel.eulerAngles = new Vector3(0, textPanel.eulerAngles.y, textPanel.eulerAngles.z);
            }

            if (!GetComponent<DragTopDown>().canMoving)
            {
                return;
            }

            float dist = Vector3.Distance(transform.position, center.position);

            // Any distance other than the stored radius triggers the snap. Example: with rad 2 and
            // dist 2.5, the offset is scaled by 0.8 back to length 2, and the 1.3 factor below
            // puts the panel 2.6 from the center on the same line.
            if (dist > rad || dist < rad)
            {
                Vector3 rr = transform.position - center.position;
                rr *= rad / dist;
                transform.position = center.position + rr;
                
                // The local height is reset to y after the world snap, and LookAt targets a point
                // at the object's own height, so the object only turns about the vertical axis.
                transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
                transform.LookAt(new Vector3(center.position.x, transform.position.y, center.position.z));
                
                rr *= 1.3f;
                textPanel.position = center.position + rr;
                textPanel.localPosition = new Vector3(textPanel.localPosition.x, yT, textPanel.localPosition.z);
            }

            // for text
            if (transform.position.z > center.position.z)
            {
                // Vector3.Angle returns 0 to 180, so the half with z above the center measures
                // from ref0 and the other half measures from ref1 and adds 180, giving readings
                // from 0 up to 360 around the circle.
                angle = Vector3.Angle(transform.position - center.position, center.position - ref0.position);
            }
            else
            {
                angle = 180 + Vector3.Angle(transform.position - center.position, center.position - ref1.position);
            }

            // The text is refreshed only while movement is allowed, because the early return above
            // skips this line; StopCiruulerMov relies on that to keep its own text after locking.
            UpdateText(angle.ToString("0"));

        }

        public void UpdateText(string t)
        {
            text.text = t;
        }

        Vector3 FromCenterToPos()
        {
            return transform.position - center.position;
        }

        private void OnMouseUp()
        {
            if (GetComponent<DragTopDown>().canMoving)
            {
                // Without haveValue, a release never checks the angle and only shows the f12 hint.
                // It goes through MessageRobot when the camera is at focus.init's position, and
                // otherwise through messageObject with the localized text.
                if (!haveValue)
                {
                    if(focus.init.position == FPSManager.instance.mainCamera.transform.position){
                        MessageRobot.instance.ShowTextMessageWith("f12", false, 1.5f);
                        return ;
                        
                    }
                    messageText.text = "";
                    messageText.text = AutoLocalization.LanguageManager.instance.GetMeaning("f12");
                    messageObject.gameObject.SetActive(true);
                    
                    return;
                }
                // Example: min 40 and max 50 accept an angle of 45, but an angle of 50.4 is
                // rejected even though it is displayed as 50, because the comparison uses the raw
                // float.
                if (angle >= min && angle <= max)
                {
                    StartCoroutine(NextStep());
                }
                else{
                    if(focus.init.position == FPSManager.instance.mainCamera.transform.position){
                        MessageRobot.instance.ShowTextMessageWith("f3", false, 1.5f);
                        return ;
                        
                    }
                    messageText.text = "";
                    messageText.text = AutoLocalization.LanguageManager.instance.GetMeaning("f3");
                    messageObject.gameObject.SetActive(true);
                }
            }
        }
        IEnumerator NextStep()
        {
            // Does nothing unless the current step is f3. Movement is locked before the wait,
            // which also stops Update and makes further releases be ignored, so the step cannot be
            // triggered twice during the delay.
            if(StepsOrderManager.instance.CurrentEvventType() == EventStepType.f3){
                if(EventsManager.instance) EventsManager.instance.DisableSwitchStepsOrder();
                SoundSceneManager.instance.PlayClip(1);
                GetComponent<DragTopDown>().canMoving = false;
                yield return new WaitForSeconds(waitTime);
                focus.FocusOff();
                focusButton.ResetValues();
                StepsOrderManager.instance.SetStepCompleted(EventStepType.f3);
            }
        }
    }
}
