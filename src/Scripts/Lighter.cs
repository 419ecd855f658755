/*
 * Shows the flame and plays its sound while the lighter is held and being dragged, and stops both
 * on release. It also keeps the audio mute state in step with the SFX setting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    public class Lighter : MonoBehaviour
    {
        DragGameObject drag;
        [SerializeField] private GameObject fireFlame;
        AudioSource audioSource;
        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            drag = GetComponent<DragGameObject>();
        }

        void Start()
        {
            // Subscribing to the static event here and removing the handler in OnDestroy keeps the
            // event from calling a destroyed lighter.
            SettingsManager.OnChangeSfx += SetMuteValue;
        }
        void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetMuteValue;
        }

        public void ActiveFire(bool value)
        {
            fireFlame.SetActive(value);
        }

        private void OnMouseDown()
        {
            StartCoroutine(StartFire());
        }

        private void OnMouseUp()
        {
            ActiveFire(false);
            audioSource.Stop();
        }
        IEnumerator StartFire()
        {
            // Checks isDraging after a short wait rather than at the press, so the flame lights
            // only if a drag is active by then.
            yield return new WaitForSeconds(0.01f);
            if (drag.isDraging)
            {
                ActiveFire(true);
                audioSource.Play();
            }
        }


        void SetMuteValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }

    }
}
