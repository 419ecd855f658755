/*
 * Drives a VideoPlayer from UI controls, with the buttons wired in Awake. Each frame it shows the
 * elapsed whole seconds and moves the slider to the playback time. Dragging the slider seeks the
 * video, and Update stops overwriting the slider until OnEndSliderEdit runs.
 */
using UnityEngine.Video;
using TMPro;
using UnityEngine.UI;
using UnityEngine;
namespace ShowVideo
{
    public class VideoPanel : MonoBehaviour
    {
        [SerializeField] VideoPlayer vp;
        [SerializeField] TextMeshProUGUI currentTime;
        [SerializeField] TextMeshProUGUI maxTime;
        [SerializeField] Slider sliderTime;
        [SerializeField] Button play;
        [SerializeField] Button pause;
        [SerializeField] Button stop;
        [SerializeField] Button close;
        bool isDraged;
        private void Awake()
        {
            // The slider range and the maximum label come from the clip present at Awake, and
            // Play(VideoClip) leaves them as they are.
            maxTime.text = Mathf.Floor((float)vp.clip.length).ToString();
            sliderTime.value = 0;
            sliderTime.minValue = 0;
            sliderTime.maxValue = Mathf.Floor((float)vp.clip.length);
            play.onClick.AddListener(Play);
            pause.onClick.AddListener(Pause);
            stop.onClick.AddListener(Stop);
            close.onClick.AddListener(Close);
        }
        private void Update()
        {
            // Seconds are floored, so 12.7 seconds shows as 12.
            currentTime.text = Mathf.Floor((float)vp.time).ToString();
            if (!isDraged)
            {
                sliderTime.value = (float)vp.time;
            }
        }
        public void Play()
        {
            vp.Play();
        }
        public void Play(VideoClip clip)
        {
            vp.clip = clip;
            vp.Play();
        }
        public void Pause()
        {
            vp.Pause();
        }
        public void Stop()
        {
            vp.Stop();
        }
        public void Replay()
        {
            vp.Stop();
            vp.time = 0;
            sliderTime.value = 0;
            vp.Play();
        }
        public void OnChangeSliderTime()
        {
            // This is set before seeking so that Update leaves the slider value alone while the
            // user drags it.
            isDraged = true;
            vp.time = sliderTime.value;
        }

        public void OnEndSliderEdit()
        {
            isDraged = false;
        }
        public void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
