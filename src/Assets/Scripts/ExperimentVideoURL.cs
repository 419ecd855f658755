/*
 * Picks the video URL for a video controller once, when the instruction list fires its play event.
 * The choice depends on two settings: the other-language index (0 selects the
 * arInstractionUrl/arNonInstractionUrl pair, any other value the en pair) and whether the
 * experiment runs with instructions. An empty or unset URL for the chosen case falls back to
 * defualtVideoUrl. The component registers itself as the singleton in Awake and subscribes to the
 * play event in Start.
 */
using AutoLocalization;
using DG.Tweening;
using Quiz;
using System.Security.Permissions;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Video;

namespace Template
{
    public class ExperimentVideoURL : MonoBehaviour
    {

        /// <summary>
        /// Singleton reference; a later copy that finds another instance already set destroys its
        /// own GameObject in Awake.
        /// </summary>
        public static ExperimentVideoURL instance;
        public VideoControllr videoControllr;
        public string arInstractionUrl;
        public string arNonInstractionUrl;
        public string enInstractionUrl;
        public string enNonInstractionUrl;
        public string defualtVideoUrl = "https://cdn.videohost.example/awards/unity-video/video.mp4";
        /// <summary>
        /// Latches after the first AssignURL call, so later play events leave the controller's URL
        /// untouched.
        /// </summary>
        bool isSet;
        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }
        void Start()
        {
            // Requires ListInstructionsManager.instance to be assigned by the time Start runs.
            ListInstructionsManager.instance.playInstruction.AddListener(AssignURL);
        }

        public void AssignURL()
        {
            if (isSet) return;
            isSet = true;
            // Stays null unless the selected field holds text; null routes to the default URL
            // below.
            string videoURl = null;
            // Index 0 selects the ar fields; every other index selects the en fields.
            if (SettingsManager.instance.OtherLanguageIndex==0)
            {

                if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithInstructions)
                {
                    if (!string.IsNullOrEmpty(arInstractionUrl))
                    {
                        videoURl = arInstractionUrl;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(arNonInstractionUrl))
                    {
                        videoURl = arNonInstractionUrl;

                    }
                }
            }
            else
            {
                if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithInstructions)
                {
                    if (!string.IsNullOrEmpty(enInstractionUrl))
                    {
                        videoURl = enInstractionUrl;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(enNonInstractionUrl))
                    {
                        videoURl = enNonInstractionUrl;
                    }
                }
            }
            // The URL is assigned before InitVideoValues in both branches, so the controller
            // initializes with the chosen value.
            if (videoURl != null)
            {
                videoControllr.videoURL = videoURl;
                videoControllr.InitVideoValues();
            }
            else
            {
                videoControllr.videoURL = defualtVideoUrl; ;
                videoControllr.InitVideoValues();
            }
        }

    }
}
