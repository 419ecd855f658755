/*
 * Drives a VideoPlayer from play, stop and replay buttons and a 0–1 progress slider. Awake
 * publishes the static instance and, when isSetManual is set, loads videoURL and starts preparing
 * it. Start wires up the buttons and adds drag triggers to the slider. While the slider is
 * dragged, Update stops writing the playhead into it; on release, the player seeks to the slider's
 * value. Enabling subscribes to the web bridge's pause event and, in non-manual mode, pauses
 * EventsManager, and disabling reverses both and rewinds.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.EventSystems;

namespace Video
{
    public class VideoControllr : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last controller to wake is the one used.
        /// </summary>
        public static VideoControllr instance;
        public Slider videoSlider;
        public Button play;
        public Button stop;
        public Button replay;
        public VideoPlayer videoPlayer;
        public string videoURL;
        /// <summary>
        /// When false, Awake loads no URL, and enabling or disabling pauses or resumes
        /// EventsManager.
        /// </summary>
        public bool isSetManual = true;

        private bool isPlayClicked = false;
        private bool isSliderDragging = false;
        /// <summary>
        /// Tells a web resume whether to play again, so a video that was already stopped stays
        /// stopped.
        /// </summary>
        private bool wasPlayingBeforePause = false;

        public bool IsPlayClicked { get { return isPlayClicked; } set { isPlayClicked = value; } }
        public bool IsSliderDragging { get { return isSliderDragging; } set { isSliderDragging = value; } }
        public bool IsSetManual { get { return isSetManual; } set { isSetManual = value; } }
        private void Awake()
        {
            instance = this;
            if (IsSetManual)
            {
                InitVideoValues();
            }
        }
        private void Start()
        {

            if (play)
            {
                play.onClick.AddListener(PlayVideo);
            }
            if (stop)
            {
                stop.onClick.AddListener(StopVideo);
            }
            if (replay)
            {
                replay.onClick.AddListener(ReplayVideo);
            }
            AddEventTriggers();
        }
        /// <summary>
        /// Bridge.instance, and EventsManager.instance in non-manual mode, must exist when this
        /// runs, which is right after this object's Awake.
        /// </summary>
        private void OnEnable()
        {
            Bridge.instance.onPauseWeb += OnPause;

            if (!IsSetManual)
            {
                EventsManager.instance.Pause();
            }
        }
        private void OnDisable()
        {
            Bridge.instance.onPauseWeb -= OnPause;
            if (!IsSetManual)
            {
                EventsManager.instance.Resum();
            }
            // Rewinds on every disable, so enabling again starts from the beginning.
            ResetVideo();
        }
        /// <summary>
        /// Example: if the video is playing when the page pauses, true is remembered and the player
        /// pauses, and on resume it plays again; if it was not playing, resume leaves it as it is.
        /// </summary>
        void OnPause(bool isPause)
        {
            if (isPause)
            {
                wasPlayingBeforePause = videoPlayer.isPlaying;
                videoPlayer.Pause();
            }
            else if (wasPlayingBeforePause)
            {
                videoPlayer.Play();
            }
        }
        public void InitVideoValues()
        {
            videoPlayer.url = videoURL;
            videoSlider.value = 0;
            videoSlider.minValue = 0;
            // The handler is added on each call, so calling this twice adds it twice.
            videoPlayer.prepareCompleted += OnVideoPrepared;
            videoPlayer.Prepare();
        }
        private void Update()
        {

            if (videoPlayer.isPlaying && !isSliderDragging)
            {
                // time / length gives the 0–1 fraction: at 30 s of a 120 s clip the slider reads
                // 0.25. The update is skipped while dragging so it does not pull the handle away
                // from the pointer.
                videoSlider.value = (float)(videoPlayer.time / videoPlayer.length);
            }
        }
        private void OnVideoPrepared(VideoPlayer source)
        {
            if (videoSlider)
            {
                // The max is fixed at 1 to match the fraction, whatever the clip's length.
                videoSlider.maxValue = 1;
            }
        }
        private void PlayVideo()
        {
            videoPlayer.Play();
            isPlayClicked = false;
        }
        private  void StopVideo()
        {
            videoPlayer.Stop();
        }
         /// <summary>
         /// Stop, then time 0, then Play restarts the clip from its start.
         /// </summary>
         void ReplayVideo()
        {
            videoPlayer.Stop();
            videoPlayer.time = 0;
            videoPlayer.Play();
        }
         void ResetVideo()
        {
            videoPlayer.Stop();
            videoPlayer.time = 0;
        }

        /// <summary>
        /// Seeks only mid-drag and only when the player allows setting time, so slider writes from
        /// Update never seek. Example: 0.5 on a 120 s clip seeks to 60 s.
        /// </summary>
        public void ChangeSlider(float value)
        {
            if (videoPlayer.canSetTime&& isSliderDragging)
            {
                videoPlayer.time = value * videoPlayer.length;
            }
        }
        void AddEventTriggers()
        {
            
            // Adds a new EventTrigger each time it runs; Start calls it once.
            EventTrigger trigger = videoSlider.gameObject.AddComponent<EventTrigger>();

            EventTrigger.Entry beginDrag = new EventTrigger.Entry
            {
                eventID = EventTriggerType.BeginDrag
            };
            beginDrag.callback.AddListener((data) => OnSliderBeginDrag((PointerEventData)data));
            trigger.triggers.Add(beginDrag);
            EventTrigger.Entry endDrag = new EventTrigger.Entry
            {
                eventID = EventTriggerType.EndDrag
            };
            endDrag.callback.AddListener((data) => OnSliderEndDrag((PointerEventData)data));
            trigger.triggers.Add(endDrag);
        }
        public void OnSliderBeginDrag(PointerEventData data)
        {
            isSliderDragging = true;
        }

        /// <summary>
        /// Seeks on release to the final slider value, without checking canSetTime.
        /// </summary>
        public void OnSliderEndDrag(PointerEventData data)
        {
            isSliderDragging = false;
            videoPlayer.time = videoSlider.value * videoPlayer.length;
        }
    }

}
