/*
 * Lets the user choose whether the experiment runs with or without instructions, then starts it.
 * Both choices set the experiment type, start the instruction list at nextInstructionIndex, enable
 * the listed colliders, start the timers and send an xAPI event when a sender exists. When
 * isSetValue is set, Enable applies the preset choice without showing the panel, and Enable itself
 * switches the configured objects and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class SelectPlayTypePanel : MonoBehaviour
    {
        [SerializeField]
        private Button withInstructionButton, withoutInstructionButton;

        [SerializeField]
        private int nextInstructionIndex;

        [SerializeField]
        private GameObject[] activeObjects, inAactiveObjects;

        [Header("InterActive Objects")]

        [SerializeField]
        private BoxCollider[] collider;


        /// <summary>
        /// When isSetValue is true, Enable applies isWithInstruction directly instead of waiting
        /// for a click.
        /// </summary>
        public bool isSetValue, isWithInstruction;

        private void Awake()
        {
            // Listeners are added once per instance in Awake. The handlers are public because
            // Enable also calls them directly.
            withInstructionButton.onClick.AddListener(WithInstructionButton);
            withoutInstructionButton.onClick.AddListener(WithoutInstructionButton);
        }

        /// <summary>
        /// This is the entry point for the choice step. With a preset value it runs the matching
        /// handler, then performs the object switching and closing that the handlers skip in that
        /// case. Otherwise it shows the panel and waits for a click. In both cases the video URL is
        /// assigned when that manager exists.
        /// </summary>
        public void Enable()
        {
            if (isSetValue)
            {
                if (isWithInstruction)
                    WithInstructionButton();
                else
                    WithoutInstructionButton();

                ActiveObjects(true);
                InActiveObjects();
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }

            if (ExperimentVideoURL.instance)
                ExperimentVideoURL.instance.AssignURL();

        }
        public void WithInstructionButton()
        {
            SettingsManager.instance.ExpType = SettingsManager.ExpirmentType.WithInstructions;

            ListInstructionsManager.instance.PalyInstruction(nextInstructionIndex);

            if (ExpirmentDataManager.instance)
                ExpirmentDataManager.instance.ExpiremntType = ExpiremntType.Instruction;


            // This is skipped when the choice was preset, because Enable does the same steps after
            // calling this handler.
            if (!isSetValue)
            {
                ActiveObjects(true);
                InActiveObjects();
                gameObject.SetActive(false);
            }


            if (SetUserStatisticsManager.instance)
                SetUserStatisticsManager.instance.timer1.StartTimer();

            // Turns on every collider in the InterActive Objects list once a mode is chosen.
            foreach (var item in collider)
                item.enabled = true;

            Timer1.instance.StartTimer();

            // The xAPI event goes out only when a sender exists in the scene.
            if (XAPISender.instance)
                XAPISender.instance.SendLRSEvent(
                 "Experiment type Instructions Button pressed ",
                 "http://learning-platform.example/xAPI/verb/pressed",
                 "http://activitystrea.ms/schema/1.0/event");

        }
        public void WithoutInstructionButton()
        {
            // Unlike the instructed path, this resets the instruction list's currentIndex to 0
            // before playing. It also turns off the experiment object list here and again after
            // the panel objects are switched.
            SettingsManager.instance.ExpType = SettingsManager.ExpirmentType.All;
            ListExperimentObjects.instance.ActiveObjects(false);
            ListInstructionsManager.instance.currentIndex = 0;
            ListInstructionsManager.instance.PalyInstruction(nextInstructionIndex);

            if (ExpirmentDataManager.instance)
                ExpirmentDataManager.instance.ExpiremntType = ExpiremntType.WithoutInstruction;


            if (!isSetValue)
            {
                ActiveObjects(true);
                InActiveObjects();
                gameObject.SetActive(false);
            }

            if (SetUserStatisticsManager.instance)
                SetUserStatisticsManager.instance.timer1.StartTimer();

            ListExperimentObjects.instance.ActiveObjects(false);
            foreach (var item in collider)
                item.enabled = true;

            Timer1.instance.StartTimer();

            if (XAPISender.instance)
                XAPISender.instance.SendLRSEvent(
                 "Experiment type Without Instructions Button pressed",
                 "http://learning-platform.example/xAPI/verb/pressed",
                 "http://activitystrea.ms/schema/1.0/event");
        }

        /// <summary>
        /// Sets every object in activeObjects to the given state, while InActiveObjects turns every
        /// object in its own list off.
        /// </summary>
        public void ActiveObjects(bool value)
        {
            foreach (var item in activeObjects)
                item.SetActive(value);
        }

        public void InActiveObjects()
        {
            foreach (var item in inAactiveObjects)
                item.SetActive(false);
        }
    }
}
