/*
 * Shows a short localized text popup at a given world point and turns it each frame to match the
 * camera. After a delay it sets the popup's visibility to a chosen state. Awake publishes the
 * single instance for other code to call. While subscribed, from Start until OnDestroy, the audio
 * source's mute flag is copied from SettingsManager's Sfx value each time that value changes.
 */
using AutoLocalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class QuickMessage : MonoBehaviour
    {
		public static QuickMessage instance;
		[SerializeField]
		Text text;
		[SerializeField]
		GameObject childPanel;
		[SerializeField]
		AudioSource audioSource;


        private void Awake()
        {
			instance = this;

        }
		private void Start()
		{
            SettingsManager.OnChangeSfx += SeValue;
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SeValue;
        }

        void Update()
		{
			// Copies the main camera's rotation every frame, so FPSManager.instance and its camera
			// must exist while this object updates.
			this.transform.rotation = FPSManager.instance.mainCamera.transform.rotation;
		}

		/// <summary>
		/// The panel appears at once. After timeRemove seconds it is set to the value of active, so
		/// false hides it again and true leaves it showing.
		/// </summary>
		public void ShowTextMessageWith(string textMsg, Transform point, bool active, float timeRemove)
		{
			childPanel.SetActive(true);
			SetText(textMsg);
			StartCoroutine(ActiveAfter(active, timeRemove));
			this.transform.position = point.position;

		}

		void SetText(string text)
		{
			this.text.text = LanguageManager.instance.GetMeaning(text);
			this.text.lineSpacing = LanguageManager.instance.GetLineSpace();
			this.text.font = LanguageManager.instance.GetFont();
		}

		IEnumerator ActiveAfter(bool value, float time)
		{
			yield return new WaitForSeconds(time);
			childPanel.SetActive(value);
		}

		void SeValue()
		{
            audioSource.mute = SettingsManager.instance.Sfx;
        }

    }

}
