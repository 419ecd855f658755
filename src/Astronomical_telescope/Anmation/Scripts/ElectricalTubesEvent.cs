/*
 * Clicking the object swaps the tube, whiteboard and glass renderers to their lit materials, shows
 * the two light objects and fires onClick. ResetLight puts back the materials captured in Start
 * and hides the lights. ResetNow allows that reset only once. NextStep completes the current
 * instruction and shows the shared go-next message.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace Atomic_spectrum
{
    public class ElectricalTubesEvent : MonoBehaviour
    {
        public Renderer wightboardImage;
        public Renderer tube;
        public Renderer glass;
        public GameObject light;
        public GameObject prisimLight;
        public Renderer button;
        public Material tubeLightMaterial;
        public Material whiteMaterial;
        public Material glassMaterial;
        /// <summary>
        /// Originals captured in Start for ResetLight to restore; they are null until Start has
        /// run, so ResetLight must not be called earlier.
        /// </summary>
        Material initTubeLightMaterial;
        Material initWhightLightMaterial;
        Material initGlassMaterial;
        Material initButtonMaterial;
        public UnityEvent onClick;
        /// <summary>
        /// Once true, ResetLight does nothing; nothing in this class sets it back to false.
        /// </summary>
        public bool ResetNow;
        AudioSource buttonClick;
        // Start is called before the first frame update
        void Start()
        {
            // Reading Renderer.material gives each renderer its own material instance, and that
            // instance is what ResetLight puts back.
            initTubeLightMaterial = tube.material;
            initWhightLightMaterial = wightboardImage.material;
            initGlassMaterial = glass.material;
            initButtonMaterial = button.material;
            buttonClick = GetComponent<AudioSource>();
        }

        /// <summary>
        /// Runs on every click, so onClick listeners fire each time the object is pressed.
        /// </summary>
        private void OnMouseDown()
        {
            tube.material = tubeLightMaterial;
            wightboardImage.material = whiteMaterial;
            glass.material = glassMaterial;
            light.SetActive(true);
            prisimLight.SetActive(true);
            onClick.Invoke();
        }

        public void ResetLight()
        {
            if (!ResetNow)
            {
                tube.material = initTubeLightMaterial;
                wightboardImage.material = initWhightLightMaterial;
                glass.material = initGlassMaterial;
                // The button is recoloured red rather than given back its captured material.
                button.material.color = Color.red;
                light.SetActive(false);
                prisimLight.SetActive(false);
                ResetNow = true;
            }
        }

        public void NextStep()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
        }

    }
}
