/*
 * Two buttons toggle the sound-effects flag and the instruction-sound flag. Each toggle writes the
 * new value to SettingsManager, swaps the button icon and logs an xAPI event when a sender exists.
 * Awake registers the handlers and then runs InitValues, which sets both flags to true and fires
 * each button's onClick once. That first toggle therefore goes through the normal handlers.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class SettingPanel : MonoBehaviour
    {
        public Button sfxButton, instructionsSoundButton;
        public Sprite onSoundSprite, offSoundSprite,
                       onSoundInsSprite, offSoundInsSprite;
        public Image sfxSoundImg, instSoundImg;

        private bool sfxSound, instructionsSound;

        private bool isSetStatus;

        private void Awake()
        {
            // Listeners must be registered before InitValues, or its onClick.Invoke calls would
            // not reach the toggle handlers.
            AddListener();

            if (!isSetStatus)
                InitValues();
        }

        private void InitValues()
        {
            if (!isSetStatus)
            {
                sfxSound = true;
                instructionsSound = true;

                sfxSoundImg.sprite = onSoundSprite;
                instSoundImg.sprite = onSoundInsSprite;

                isSetStatus = true;
            }

            // Invoking onClick runs the registered handlers, so each flag flips once from true to
            // false. SettingsManager receives false for both, and an xAPI event is sent for each.
            sfxButton.onClick.Invoke();
            instructionsSoundButton.onClick.Invoke();
        }

        private void AddListener()
        {
            sfxButton.onClick.AddListener(SfxButton);
            instructionsSoundButton.onClick.AddListener(InstructionsSoundButton);
        }

        public void SfxButton()
        {
            // Marks the status as set, so a later InitValues skips resetting the flags to true.
            isSetStatus = true;

            sfxSound = !sfxSound;
            SettingsManager.instance.Sfx = sfxSound;


            // The icon is chosen inversely to the flag: onSoundSprite when the flag is false,
            // offSoundSprite when it is true.
            sfxSoundImg.sprite = sfxSound ? offSoundSprite : onSoundSprite;

            if (XAPISender.instance)
                XAPISender.instance.SendLRSEvent(
                     "SFX Button pressed",
                     "http://learning-platform.example/xAPI/verb/pressed",
                     string.Empty);
        }

        public void InstructionsSoundButton()
        {
            isSetStatus = true;

            instructionsSound = !instructionsSound;
            SettingsManager.instance.InstructionsSound = instructionsSound;

            instSoundImg.sprite = instructionsSound ? offSoundInsSprite : onSoundInsSprite;

            if (XAPISender.instance)
                XAPISender.instance.SendLRSEvent(
                    "Instructions Sound Button pressed",
                    "http://learning-platform.example/xAPI/verb/pressed",
                    string.Empty);
        }
    }
}
