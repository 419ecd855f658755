/*
 * Plays a sound whenever the sibling Button is clicked. With no clip set here, it plays the shared
 * ButtonSound clip; otherwise it plays this component's clip through SoundSceneManager, which
 * first stops whatever it was playing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    /// <summary>
    /// this script use with button to play Sound When clicked
    /// </summary>

    public class ButtonClickSound : MonoBehaviour
    {
        Button currentButton;

        [SerializeField]
        [Header("you need set Clip When you want specific Sound for this Button")]
        private AudioClip clip;
        void Awake()
        {
            currentButton = GetComponent<Button>();

            currentButton.onClick.AddListener(ButtonClick);
        }

        void ButtonClick()
        {
            if (!clip)
                ButtonSound.instance.PlaySoundButton();
            else
                SoundSceneManager.instance.PlayClip(clip);

        }
    }
}
