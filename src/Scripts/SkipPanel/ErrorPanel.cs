/*
 * Shows an error panel that hides itself three seconds after each enable. Its AudioSource mute
 * state follows SettingsManager's Sfx setting through the OnChangeSfx event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AutoLocalization;
using TMPro;


namespace Template
{
    public class ErrorPanel : MonoBehaviour
    {

        AudioSource audioSource;

        private void Awake()
        {
            audioSource = this.GetComponent<AudioSource>();
        }

    

        void Start()
        {
            // Subscribed in Start and removed in OnDestroy, so the mute state follows settings
            // even while the panel is inactive. The value is applied only when the event fires,
            // not at startup.
            SettingsManager.OnChangeSfx += SeValue;

          
        }


        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SeValue;
        }

        void OnEnable()
        {
            StartCoroutine(RemovePanel());
        }

        void OKButtonClick() 
        {
            UIReferences.instance.skipPanel.SetActive(false);
        }
        IEnumerator RemovePanel()
        {
          
            // Disabling the panel stops this coroutine, and each enable starts a fresh
            // three-second wait.
            yield return new WaitForSeconds(3);

            gameObject.transform.gameObject.SetActive(false);
        }

        void SeValue() 
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }

     
    }
}
