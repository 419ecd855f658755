using StandIn;
using Template;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class SettingsTests : LabScene
    {
        void Board()
        {
            Lab(new[] { Step("Put on the goggles"), Step("The end") });
            ListInstructionsManager.instance.PalyNext();
        }

        [Fact]
        public void BoardButtonsShowTheSafetyToolsRestartAndCloseTheExperiment()
        {
            Board();
            Camera camera = Cameras();
            UIReferncePanels.instance.safetyPanel = new GameObject("SafetyPanel");
            UIReferncePanels.instance.safetyPanel.SetActive(false);
            MainBoardPanel board = Make<MainBoardPanel>("MainBoardPanel");
            board.restartButton = Make<Button>("Restart");
            board.safetyToolsButton = Make<Button>("SafetyTools");
            foreach (Component c in new Component[] { board, board.restartButton, board.safetyToolsButton }) c.gameObject.SetActive(true);
            UIReferncePanels.instance.helperPanel.SetActive(true);
            Host.Frame();

            Host.Click(board.safetyToolsButton);
            Host.Seconds(1.1f);
            Assert.True(UIReferncePanels.instance.safetyPanel.activeSelf);
            Assert.False(UIReferncePanels.instance.helperPanel.activeSelf);
            Assert.True(panels[2].activeSelf);
            Near(new Vector3(0, 2, -3), camera.transform.position);

            Host.Click(board.restartButton);
            Assert.Equal("Main", SceneManager.LoadedScenes[^1]);
            Assert.False(ListInstructionsManager.instance);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void CloseButtonGoesBackToTheMenu()
        {
            Board();
            Button close = Make<Button>("Close");
            close.gameObject.AddComponent<CloseExp>();
            close.gameObject.SetActive(true);
            Host.Frame();

            Host.Click(close);
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void PauseStopsTheClockUntilResumedAndRestartAsksFirst()
        {
            Board();
            Make<EventsManager>("EventsManager").gameObject.SetActive(true);
            int paused = 0, resumed = 0;
            EventsManager.psuseExp += () => paused++;
            EventsManager.resumExp += () => resumed++;
            ResumPanel resume = replayPanel.AddComponent<ResumPanel>();
            Button resumeButton = Make<Button>("Resume");
            Set(resume, "resumButton", resumeButton);
            Set(resume, "resumButton1", Make<Button>("Resume1"));
            ConfirmationReplayPanel confirm = confirmRestartPanel.AddComponent<ConfirmationReplayPanel>();
            Button yes = Make<Button>("Yes"), no = Make<Button>("No");
            Set(confirm, "yesButton", yes);
            Set(confirm, "noButton", no);
            Set(confirm, "panel", confirmRestartPanel);
            foreach (Button b in new[] { resumeButton, yes, no }) b.gameObject.SetActive(true);
            Timer1.instance.StartTimer();
            Host.Seconds(2f);

            Host.Click(pause);
            Assert.True(replayPanel.activeSelf);
            float shown = Timer1.instance.currentTime;
            Host.Seconds(5f);
            Assert.Equal(shown, Timer1.instance.currentTime, 2);
            Host.Click(resumeButton);
            Assert.False(replayPanel.activeSelf);
            Host.Seconds(1f);
            Assert.InRange(Timer1.instance.currentTime, shown + 0.9f, shown + 1.1f);

            Host.Click(restart);
            Assert.True(confirmRestartPanel.activeSelf);
            Assert.True(MainLoacalPanel.instance.pause);
            Host.Click(no);
            Assert.False(confirmRestartPanel.activeSelf);
            Assert.False(MainLoacalPanel.instance.pause);
            Assert.Equal((2, 2), (paused, resumed));

            Host.Click(restart);
            Host.Click(yes);
            Assert.Equal(new[] { "Main" }, SceneManager.LoadedScenes);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void SoundButtonsMuteTheRobotAndTheInstructionsAndUnmuteThem()
        {
            Board();
            SettingPanel settings = Make<SettingPanel>("SettingPanel");
            settings.sfxButton = Make<Button>("Sfx");
            settings.instructionsSoundButton = Make<Button>("InstructionsSound");
            settings.sfxSoundImg = Make<Image>("SfxImg");
            settings.instSoundImg = Make<Image>("InstImg");
            foreach (Component c in new Component[] { settings.sfxButton, settings.instructionsSoundButton, settings.sfxSoundImg, settings.instSoundImg, settings }) c.gameObject.SetActive(true);
            AudioSource robot = Get<AudioSource>(MessageRobot.instance, "audioSource");
            AudioSource instructions = ListInstructionsManager.instance.GetComponent<AudioSource>();
            Assert.False(robot.mute);
            Assert.False(instructions.mute);

            Host.Click(settings.sfxButton);
            Assert.True(robot.mute);
            Assert.False(instructions.mute);
            Host.Click(settings.instructionsSoundButton);
            Assert.True(instructions.mute);
            Host.Click(settings.sfxButton);
            Assert.False(robot.mute);
            Assert.Empty(Host.Exceptions);
        }
    }
}
