/*
 * Checks the video panel's play, pause and stop buttons against its slider and time texts while
 * simulated seconds pass. Part makes each control as a child of the panel, enables it and assigns
 * it to the panel field of the same name. Field names and these strings must therefore match.
 */
using ShowVideo;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

namespace Program.Tests
{
    public class VideoPanelTests : SceneTest
    {
        [Fact]
        public void PlayPauseAndStopMoveTheClipWithItsSliderAndTimes()
        {
            VideoPanel panel = Make<VideoPanel>("VideoPanel");
            VideoPlayer vp = panel.gameObject.AddComponent<VideoPlayer>();
            vp.playOnAwake = false;
            vp.clip = new VideoClip { length = 12.5 };
            Set(panel, "vp", vp);
            TextMeshProUGUI currentTime = Part<TextMeshProUGUI>(panel, "currentTime");
            TextMeshProUGUI maxTime = Part<TextMeshProUGUI>(panel, "maxTime");
            Slider slider = Part<Slider>(panel, "sliderTime");
            Button play = Part<Button>(panel, "play");
            Button pause = Part<Button>(panel, "pause");
            Button stop = Part<Button>(panel, "stop");
            Part<Button>(panel, "close");
            panel.gameObject.SetActive(true);
            // A 12.5-second clip shows 12 and gives a slider maximum of 12, so lengths are cut to
            // whole seconds.
            Assert.Equal("12", maxTime.text);
            Assert.Equal(12f, slider.maxValue);

            Host.Click(play);
            Host.Seconds(3.5f);
            // After 3.5 seconds of play the text shows 3, while the slider value is only checked
            // within a range up to 3.5.
            Assert.Equal("3", currentTime.text);
            Assert.InRange(slider.value, 3.3f, 3.5f);

            Host.Click(pause);
            Host.Seconds(2f);
            Assert.Equal("3", currentTime.text);
            // Two paused seconds add nothing, and two more of play reach 5.
            Host.Click(play);
            Host.Seconds(2f);
            Assert.Equal("5", currentTime.text);

            // Stop returns both the text and the slider to 0, and they stay there as time passes.
            Host.Click(stop);
            Assert.Equal("0", currentTime.text);
            Assert.Equal(0f, slider.value);
            Host.Seconds(1f);
            Assert.Equal("0", currentTime.text);
        }

        /// <summary>
        /// Creates the control under the panel, enables it and assigns it by field name.
        /// </summary>
        static T Part<T>(VideoPanel panel, string field) where T : Component
        {
            T part = Make<T>(field, panel.transform);
            part.gameObject.SetActive(true);
            Set(panel, field, part);
            return part;
        }
    }
}
