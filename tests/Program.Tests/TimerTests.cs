/*
 * Drives the timer components through simulated seconds and checks their displays, their
 * end-of-time sound and how they respond to pausing. Builders make a slider timer and a count-down
 * timer from a length and a speed-up factor. The tests then read slider values, time texts,
 * running flags and the one-shot sounds played on a shared AudioSource. Whether a timer finishes,
 * is stopped early or is started twice, it is expected to ring once.
 */
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class TimerTests : LabTest
    {
        /// <summary>
        /// quickTime is a speed-up factor. With 60 seconds and a factor of 10, the slider fills in
        /// six seconds.
        /// </summary>
        SliderTime SliderTimer(float time, float quickTime)
        {
            SliderTime timer = Make<SliderTime>("SliderTime");
            timer.slider = new GameObject("Slider").AddComponent<Slider>();
            timer.time = time;
            timer.quickTime = quickTime;
            On(Serialized(timer));
            return timer;
        }

        /// <summary>
        /// A count-down that runs at real speed, with quickTime 1.
        /// </summary>
        Timer CountDown(float time)
        {
            Timer timer = Make<Timer>("Timer");
            timer.time = time;
            timer.quickTime = 1f;
            On(Serialized(timer));
            return timer;
        }

        [Fact]
        public void StartButtonFillsTheTimeSliderSpedUpAndRingsOnceAtTheEnd()
        {
            Pause();
            AudioSource sound = Sounds().GetComponent<AudioSource>();
            SliderTime timer = SliderTimer(60f, 10f);
            Button start = new GameObject("StartTimer").AddComponent<Button>();
            start.onClick.AddListener(timer.StartTimer);
            Host.Frame();

            // After three seconds at ten times speed the slider is near 30 of 60, and nothing has
            // rung yet.
            Host.Click(start);
            Host.Seconds(3f);
            Assert.InRange(timer.slider.value, 28f, 32f);
            Assert.Equal(60f, timer.slider.maxValue);
            Assert.Empty(sound.OneShots);
            // Four more seconds pass the six-second mark, so the slider sits at its maximum and
            // the single ring has played.
            Host.Seconds(4f);
            Assert.Equal(60f, timer.slider.value);
            Assert.True(timer.isDone);
            Assert.Single(sound.OneShots);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void TimerPanelCountsDownAndShowsMinutesAndSeconds()
        {
            AudioSource sound = Sounds().GetComponent<AudioSource>();
            Timer timer = CountDown(90f);
            var panel = Make<EnzymeReaction_DORDEREN_21.TimerPanel>("TimerPanel");
            var text = new GameObject("Time").AddComponent<TextMeshProUGUI>();
            Set(panel, "timeText", text);
            Host.Frame();

            On(panel);
            // After 29.5 of 90 seconds, 60.5 remain and show as 01:00, so fractions of a second
            // are dropped.
            Host.Seconds(29.5f);
            Assert.Equal("01:00", text.text);
            // By 90.5 seconds the time has run out: the text reads 00:00, the timer has stopped
            // and it has rung once.
            Host.Seconds(61f);
            Assert.Equal("00:00", text.text);
            Assert.False(timer.timerIsRunning);
            Assert.Single(sound.OneShots);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void TimerPanelOpenedForASecondTimedStepStaysOpenAfterTheFirstRanOut()
        {
            Sounds();
            Timer timer = CountDown(5f);
            TimerPanel panel = Make<TimerPanel>("TimerPanel");
            Button start = Make<Button>("Start", panel.transform);
            On(start);
            var text = new GameObject("Time").AddComponent<TextMeshProUGUI>();
            Set(panel, "startButton", start);
            Set(panel, "timeText", text);
            Host.Frame();

            On(Serialized(panel));
            Host.Click(start);
            // The five seconds run out within these eight, and the panel closes itself.
            Host.Seconds(8f);
            Assert.False(panel.gameObject.activeSelf);

            // Opened again without pressing start, the panel stays open and still shows the full
            // 00:05 after three seconds. The count-down does not start on its own.
            On(panel);
            Host.Seconds(3f);
            Assert.True(panel.gameObject.activeSelf);
            Assert.Equal("00:05", text.text);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void QuizTimerShowsTheTimeLeftAndEndsTheQuizAtItsFullTime()
        {
            QuizFive.QuizFiveQuestionsMaanger quiz = Make<QuizFive.QuizFiveQuestionsMaanger>("QuizFive");
            QuizFive.QuizFivePanel panel = quiz.quizPanel = Make<QuizFive.QuizFivePanel>("QuizFivePanel");
            panel.quizElementsPanel = new GameObject("Elements");
            panel.endPanel = new GameObject("End");
            panel.closeButton = Make<Button>("Close");
            On(quiz);
            QuizTimer timer = Make<QuizTimer>("QuizTimer");
            // Both the full time and the remaining time start at 60, and the timer is already
            // running.
            timer.time = timer.timeRemaining = 60f;
            timer.timerIsRunning = true;
            TimerUI shown = Make<TimerUI>("Time");
            var text = shown.gameObject.AddComponent<TextMeshProUGUI>();
            On(Serialized(timer));
            On(shown);

            // After 30.5 seconds, 29.5 remain and the text shows 00:29 with the fraction dropped.
            Host.Seconds(30.5f);
            Assert.Equal("00:29", text.text);
            Assert.True(panel.quizElementsPanel.activeSelf);
            // At 60.5 seconds the time is up: the quiz elements close and the close button
            // appears.
            Host.Seconds(30f);
            Assert.Equal("00:00", text.text);
            Assert.False(panel.quizElementsPanel.activeSelf);
            Assert.True(panel.closeButton.gameObject.activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void TimersHoldWhilePausedAndEndOnceWhenStopped()
        {
            PauseManager pause = Pause();
            AudioSource sound = Sounds().GetComponent<AudioSource>();
            SliderTime sliderTimer = SliderTimer(10f, 1f);
            Host.Frame();
            sliderTimer.StartTimer();
            // Two seconds at speed 1 fill the slider to about 2. The five paused seconds that
            // follow add nothing.
            Host.Seconds(2f);
            pause.isPaused = true;
            Host.Seconds(5f);
            Assert.InRange(sliderTimer.slider.value, 1.9f, 2.1f);
            pause.isPaused = false;
            // Three more unpaused seconds bring the slider to about 5.
            Host.Seconds(3f);
            Assert.InRange(sliderTimer.slider.value, 4.9f, 5.1f);

            // Stopped early, the timer ends once: no second ring when it is stopped again.
            sliderTimer.StopTimer();
            // After stopping, the slider stays at 5, and the stop gives the only ring so far.
            Host.Seconds(1f);
            Assert.InRange(sliderTimer.slider.value, 4.9f, 5.1f);
            Assert.Single(sound.OneShots);

            // A count-down started twice still ends once, at zero.
            Timer timer = CountDown(2f);
            Host.Frame();
            timer.StartTimer();
            timer.StartTimer();
            // Three seconds outlast the two-second count-down. The second ring overall is this
            // timer's, so the repeated start added no extra ring.
            Host.Seconds(3f);
            Assert.Equal(0f, timer.timeRemaining);
            Assert.False(timer.timerIsRunning);
            Assert.Equal(2, sound.OneShots.Count);
        }
    }
}
