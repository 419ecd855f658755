/*
 * Runs a linear sequence of instruction steps for the selected language. It tracks the current
 * step, shows the step's text on the board or through the robot, plays its voice clip, switches
 * per-step scene objects, tool highlights and UI panels, and reports step completion. Every
 * per-step lookup goes through
 * instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex],
 * so SettingsManager must exist and currentIndex must be a valid step before most members run.
 * PalyInstruction is the central routine; PalyNextInstruction, PrevInstruction and PalyNext move
 * currentIndex and hand off to it. maxIndex and each step's completed flag together decide when
 * the user may move forward. Start must run SetFontValues before any navigation, because it sets
 * instructionsLength.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using AutoLocalization;
using UnityEngine.Events;

namespace Template
{
    public class ListInstructionsManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; the last instance to wake wins, and other scripts reach the manager
        /// only through this field.
        /// </summary>
        public static ListInstructionsManager instance;
        /// <summary>
        /// One entry per language, selected by SettingsManager.OtherLanguageIndex. Index 0 is the
        /// one SetText sends through the Arabic fixer and TextAlligment aligns right, and
        /// GetAutoSteps and FixText read only index 0.
        /// </summary>
        [SerializeField] public LanguageElments[] instructionsLanguages;
        [SerializeField] private ArabicText arText;
        [SerializeField] private Text enText;
        [SerializeField] private TextMeshProUGUI arTextTMP;
        [SerializeField] private TextMeshProUGUI enTextTMP;
        [SerializeField] private ArabicFixerTMPRO arTextFixerTMP;
        [SerializeField] private LanguageManager languageManager;
        [SerializeField] private RectTransform[] content;
        [SerializeField] private Scrollbar[] scrollBar;
        [SerializeField] private NavigationInstructions navigationInstructions;
        [SerializeField] private NavigationInstructions navigationInstructionsEn;
        /// <summary>
        /// -1 means no step has been played yet; the properties below that index the current step
        /// throw while it stays there.
        /// </summary>
        public int currentIndex = -1;
        /// <summary>
        /// Furthest step reached that was not already completed when it was played;
        /// PalyNextInstruction lets the user move freely below it. Awake starts it at 0.
        /// </summary>
        public int maxIndex = -1;
        public string Fulltext;
        public bool shouldActiveHint;
        /// <summary>
        /// Invoked at the very end of each PalyInstruction, after all step state has been applied.
        /// </summary>
        public UnityEvent playInstruction;
        /// <summary>
        /// Raised by EndInstructionSound once the current step's clip length has elapsed.
        /// </summary>
        public UnityEvent endInstructionSound;
        /// <summary>
        /// Extra sources that PauseSound and PlaySound pause and resume together with the
        /// instruction voice.
        /// </summary>
        [SerializeField]
        [Header("mute Sounds")]
        private AudioSource[] audioSources;
        /// <summary>
        /// Instruction voice source, taken from this GameObject in Awake; each step clip is played
        /// on it with PlayOneShot after a Stop.
        /// </summary>
        private AudioSource audioSource;
        public int MaxIndex { get { return maxIndex; } set { maxIndex = value; } }
        /// <summary>
        /// Step count of the selected language, set by SetFontValues; PalyInstruction treats index
        /// == instructionsLength as the end of the run.
        /// </summary>
        public int instructionsLength;
        /// <summary>
        /// This property and the similar ones below read the current step of the selected language,
        /// and they throw while currentIndex is -1.
        /// </summary>
        public bool PlyNextAuto { get { return instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].plyNextAuto; } }
        public bool Completed { get { return instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].completed; } set { instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].completed = value; } }
        public bool IsSafetyTools { get { return instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].isSafetyTools; } }
        public bool IsTimer { get { return instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].isTimer; } }
        public bool IsQuiz { get { return instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].isQuiz; } }
        /// <summary>
        /// Step 0 never counts as a tools step, even when its HighlightTools flag is set.
        /// </summary>
        public bool IsToolsStep { get { return currentIndex > 0 && instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].HighlightTools; } }
        public string Objective { get { return instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].objective; } }
        public bool openedSafetTools;

        /// <summary>
        /// Returns the raw title of any step, unlike CurrentTitle, which passes it through
        /// LanguageManager.ArabicText.
        /// </summary>
        public string Title(int index)
        {
            return instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[index].title;
        }
        public string CurrentTitle()
        {
            // Before the first step there is no title, so an empty string is returned instead of
            // indexing with -1.
            if (currentIndex < 0)
            {
                return "";
            }
            return LanguageManager.instance.ArabicText(instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].title);
        }

        private void Awake()
        {
            // Requires an AudioSource on this GameObject.
            audioSource = GetComponent<AudioSource>();
            instance = this;
            MaxIndex = 0;
        }

        private void Start()
        {
            // OnChangeInsSound uses the parameterless ChangeSFXAction delegate, so the
            // SetSoundValue() overload is the one subscribed. The event is static, so OnDestroy
            // removes the handler again to keep it from calling into a destroyed manager.
            SettingsManager.OnChangeInsSound += SetSoundValue;
            // Runs in Start, after every Awake in the scene has run, so SettingsManager.instance
            // is set by then. It also fills instructionsLength, which all navigation depends on.
            SetFontValues();
        }

        private void OnDestroy

            ()
        {
            SettingsManager.OnChangeInsSound -= SetSoundValue;
        }


        #region Next and Prev Instruction

        /// <summary>
        /// The hint button stays available only while the current step is not completed.
        /// </summary>
        private void ActiveHintPanel()
        {
            if (!instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].completed)
            {
                HintButton.instance.SetActiveButton();
            }
            else
            {
                HintButton.instance.SetActiveButton(false);
            }
        }

        /// <summary>
        /// Advances one step when the user is below maxIndex, the step auto-advances, or the step
        /// is completed; otherwise shows the "AlertInstruction" robot message for 5 seconds. For
        /// example, with maxIndex 3 moving on from step 1 is allowed, but moving on from an
        /// uncompleted manual step 3 is refused. Expects currentIndex to point at a step.
        /// </summary>
        public void PalyNextInstruction()
        {
            if (currentIndex < maxIndex || PlyNextAuto || instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].completed)
            {
                // Auto-advancing steps are marked completed as they are left, so when they are
                // replayed later the uncompleted-only logic in PalyInstruction is skipped.
                if (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].plyNextAuto)
                {
                    instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].completed = true;
                }
                currentIndex++;
                // Stepping past the last step goes straight to PalyInstruction, whose end-of-run
                // branch shows the final panel and pulls currentIndex back.
                if (currentIndex >= instructionsLength)
                {
                    PalyInstruction(currentIndex);
                    return;
                }
                // Cancels the previous step's pending waits (clip timers, queued ListTools play or
                // stop) before the new step's coroutines start.
                StopAllCoroutines();
                StartCoroutine(Next());
                StartCoroutine(EndInstructionSound());
                SetInstructionValues();
                PalyInstruction(currentIndex);

                ActiveHintPanel();
            }
            else
            {
                MessageRobot.instance.ShowTextMessageWithShareDBWithSize(
                    "AlertInstruction", false, 5f, MessageSize.Samll);
            }
        }

        public void PrevInstruction()
        {
            // At step 0, going back clamps to 0 and returns, so nothing is replayed.
            currentIndex--;
            if (currentIndex < 0)
            {
                currentIndex = 0;
                return;
            }
            SetInstructionValues();
            PalyInstruction(currentIndex);
            ActiveHintPanel();

        }

        /// <summary>
        /// Advances without the maxIndex or completed check; with currentIndex at -1 this starts
        /// step 0.
        /// </summary>
        public void PalyNext()
        {
            currentIndex++;
            PalyInstruction(currentIndex);
        }

        /// <summary>
        /// Shows step index and applies all its effects: text, audio, robot message, images, tools,
        /// highlight, scroll layout, per-step objects, panels and xAPI reporting. Order matters,
        /// because the text set by SetInstructionValues can be replaced further down by the
        /// without-instruction placeholder texts.
        /// </summary>
        public void PalyInstruction(int index)
        {

            // The step assumed to be left, used only for the completion statements at the end.
            var lastIndex = index - 1;
            // Checked before currentIndex is overwritten, so this fires when the last step is
            // left: the Timer1 run stops and panel 6 opens.
            if (currentIndex == instructionsLength - 1)
            {
                Timer1.instance.StopTimer();
                UIReferncePanels.instance.ActivePanel(6, true);
            }
            currentIndex = index;

            // One past the last step ends the run: progress is saved, FinalInstruction becomes
            // maxIndex + 1, panel 6 opens and currentIndex is pulled back. With 10 steps, index 10
            // leaves currentIndex at 9.
            if (currentIndex == instructionsLength)
            {
                if(SetUserStatisticsManager.instance)
                {
                    SetUserStatisticsManager.instance.SetProgress();
                }
                if (ExpirmentDataManager.instance)
                {
                    ExpirmentDataManager.instance.FinalInstruction = maxIndex + 1;
                }
                UIReferncePanels.instance.ActivePanel(6, true);
              
                currentIndex = instructionsLength - 1;
                return;
            }
            // Completed now refers to the new step. Playing an uncompleted step records it as the
            // furthest step reached and copies that into FinalInstruction.
            if (!Completed)
            {
                maxIndex = index;
                if (ExpirmentDataManager.instance)
                {
                    ExpirmentDataManager.instance.FinalInstruction = maxIndex;
                }
            }
            StopAllCoroutines();
            StartCoroutine(EndInstructionSound());
            StartCoroutine(Next());

            SetInstructionValues();
            // The robot key message appears only for uncompleted steps with a non-empty key. It
            // appears only in WithInstructions mode unless the step sets showMessageWithotInst,
            // and shows for 3 seconds at the step's message size.
            if (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].robotKeyMesaage != string.Empty && !Completed)
            {
                if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithInstructions || instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].showMessageWithotInst)
                {
                    MessageRobot.instance.ShowTextMessageWithSize(instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].robotKeyMesaage, false, 3f, instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].messageSize);
                }
            }
            if (EventsManager.instance)
            {
                EventsManager.instance.EventNextStep();
            }

            ActiveImages(currentIndex);
            // If ListTools is inactive, Play or Stop waits in a coroutine until it becomes active;
            // the StopAllCoroutines of a later step cancels a wait that has not finished.
            if (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].HighlightTools)
            {
                if (ListTools.instance)
                {
                    if (ListTools.instance.gameObject.activeInHierarchy)
                    {
                        ListTools.instance.Play();

                    }
                    else
                    {
                        StartCoroutine(PlayWhenActive());
                    }

                }

            }
            else
            {
                if (ListTools.instance)
                {
                    if (ListTools.instance.gameObject.activeInHierarchy)
                    {
                        ListTools.instance.Stop();

                    }
                    else
                    {
                        StartCoroutine(StopWhenActive());
                    }
                }
            }

            // Manual steps restart tool highlighting for this step; auto-advancing steps turn it
            // off.
            if (!instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].plyNextAuto)
            {
                if (HighlightTool.Helper.instance)
                {

                    HighlightTool.Helper.instance.ResetToolForCurrentStep();
                    HighlightTool.Helper.instance.StartHighlight();
                }
            }
            else
            {
                if (HighlightTool.Helper.instance)
                {
                    HighlightTool.Helper.instance.StopHighlight();
                }
            }
            if (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].activeScroll)
            {
                ScrollViewVertical(true);
            }
            else
            {
                ScrollViewVertical(false);
            }
            // In the without-instruction mode, manual steps reset the scroll layout that
            // ScrollViewVertical has just applied.
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction && !PlyNextAuto) RestScroll();
            navigationInstructions.SetElements();
            navigationInstructionsEn.SetElements();
            // Activation runs before deactivation, so an object listed in both ends up inactive.
            ActiveOvjects();
            InActiveObjects();
            ResetScrollBar();
            TextAlligment();
            // In the without-instruction mode, a manual non-quiz step at MaxIndex shows the
            // StartEpxText placeholder, except on the last step. DoneText replaces it when the
            // step is completed, and both are centred. A manual non-quiz step below MaxIndex
            // always shows DoneText, through the next block.
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction && currentIndex == MaxIndex && !instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].plyNextAuto && !instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].isQuiz)
            {
                if (currentIndex != (instructionsLength - 1))
                {
                    SetText(LanguageManagerUI.instance.GetMeaningWithoutFix("StartEpxText"));

                }

                if (Completed)
                {
                    SetText(LanguageManagerUI.instance.GetMeaningWithoutFix("DoneText"));
                }
                arTextTMP.alignment = TextAlignmentOptions.Center;
                enTextTMP.alignment = TextAlignmentOptions.Center;
            }
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction && currentIndex != MaxIndex && !instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].plyNextAuto && !instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].isQuiz)
            {
                SetText(LanguageManagerUI.instance.GetMeaningWithoutFix("DoneText"));
                arTextTMP.alignment = TextAlignmentOptions.Center;
                enTextTMP.alignment = TextAlignmentOptions.Center;
            }
            playInstruction.Invoke();
            // Panel 7 is hidden for quiz and auto-advancing steps and shown for all others.
            if (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].isQuiz || instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].plyNextAuto)
            {
                UIReferncePanels.instance.ActivePanel(7, false);
            }
            else
            {
                UIReferncePanels.instance.ActivePanel(7, true);
            }
            ActiveHintPanel();
            // Moving onto an uncompleted step reports the previous one as completed, with a
            // 1-based number: reaching index 3 sends "completed Step 3" for index 2.
            if (lastIndex >= 0 && !Completed)
            {
                if (XAPISender.instance)
                {
                    XAPISender.instance.SendLRSEvent("completed Step " + (lastIndex + 1), "http://adlnet.gov/expapi/verbs/completed", "http://id.tincanapi.com/activitytype/step");
                }
            }
            if (lastIndex == (instructionsLength - 1) && !Completed)
            {
                if (XAPISender.instance)
                {
                    XAPISender.instance.SendLRSEvent("completed Step ", "http://adlnet.gov/expapi/verbs/completed", "");
                }
            }


        }

        #endregion
        /// <summary>
        /// Clears every text target, including the stored text of the Arabic fixer, and stops the
        /// voice clip.
        /// </summary>
        public void RemoveInstructions()
        {
            arText.Text = "";
            enText.text = "";
            arTextTMP.text = "";
            arTextFixerTMP.fixedText = "";
            enTextTMP.text = "";
            audioSource.Stop();
        }

        /// <summary>
        /// Counts the leading run of auto-advancing steps in language 0 and stops at the first
        /// manual one. Flags true, true, false, true give 2; a list with no steps gives 0.
        /// </summary>
        public int GetAutoSteps()
        {
            var i = 0;
            for (int j = 0; j < instructionsLanguages[0].instructions.Length; j++)
            {
                if (!instructionsLanguages[0].instructions[j].plyNextAuto)
                {
                    break;
                }
                i++;
            }
            return i;
        }
        public void SetActiveSwitcher(bool value)
        {
            navigationInstructions.gameObject.SetActive(value);
            navigationInstructionsEn.gameObject.SetActive(value);
        }

        #region private Method

        /// <summary>
        /// Resets the board. In the without-instruction mode it then leaves the board empty and
        /// silent for ordinary steps; auto-advancing, quiz and last steps still show their text and
        /// play their clip.
        /// </summary>
        private void SetInstructionValues()
        {
            RemoveInstructions();
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction && (!instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].plyNextAuto && currentIndex != instructionsLength - 1 && !instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].isQuiz))
            {
                return;
            }
            SetTexts();
            audioSource.Stop();
            audioSource.PlayOneShot(instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].soundClip);
        }

        /// <summary>
        /// Both legacy Text components always get the string. Of the TMP texts only the one for the
        /// selected language is written: index 0 through the Arabic fixer, other indexes through
        /// FixArabicText.
        /// </summary>
        private void SetText(string t)
        {
            arText.Text = t;
            enText.text = t;
            if (SettingsManager.instance.OtherLanguageIndex == 0)
            {
                arTextFixerTMP.SetAndFixText(t);
            }
            else
            {
                enTextTMP.text = LanguageManager.instance.FixArabicText(t);
            }
            // Auto-advancing non-quiz steps in the without-instruction mode get their language
            // alignment back after a centred placeholder.
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction && instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].plyNextAuto && !IsQuiz)
            {
                TextAlligment();
            }
        }
        /// <summary>
        /// Mute follows InstructionsSound directly, so a true value silences the instruction
        /// source.
        /// </summary>
        private void SetSoundValue()
        {
            audioSource.mute = SettingsManager.instance.InstructionsSound;

        }

        private void SetSoundValue(bool value)
        {
            audioSource.mute = value;

        }

        /// <summary>
        /// Waits the current step's clip length, or zero seconds when there is no clip, then raises
        /// endInstructionSound. The step is read when the coroutine starts, and StopAllCoroutines
        /// on a step change cancels it, so the event only follows a clip that was allowed to run
        /// its length.
        /// </summary>
        IEnumerator EndInstructionSound()
        {
            float videoLength = 0;
            if (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].soundClip != null)
            {
                videoLength = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].soundClip.length;
            }
            yield return new WaitForSeconds(videoLength);
            endInstructionSound.Invoke();

        }


        /// <summary>
        /// The wait is the clip length plus half a second. The length is cut to zero for manual
        /// steps in the All and WithoutInstructions modes, and a step without a clip ends at once.
        /// </summary>
        IEnumerator Next()
        {
            if (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].soundClip == null) { yield break; }
            float videoLength = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].soundClip.length;
            if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.All || SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithoutInstructions)
            {
                if (!instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].plyNextAuto)
                {
                    videoLength = 0;
                }
            }
            yield return new WaitForSeconds(videoLength);
            yield return new WaitForSeconds(.5f);
        }

        /// <summary>
        /// Polls each frame until the ListTools object is active in the hierarchy, then plays it;
        /// StopWhenActive does the same for Stop.
        /// </summary>
        IEnumerator PlayWhenActive()
        {
            yield return new WaitUntil(() => ListTools.instance.gameObject.activeInHierarchy);
            ListTools.instance.Play();
        }
        IEnumerator StopWhenActive()
        {
            yield return new WaitUntil(() => ListTools.instance.gameObject.activeInHierarchy);
            ListTools.instance.Stop();
        }

        #endregion


        /// <summary>
        /// Hides the images of the step just before index, then shows the images of index itself.
        /// Only index - 1 is hidden, whichever step was on screen before, and step 0 hides nothing.
        /// </summary>
        private void ActiveImages(int index)
        {
            if (index > 0 && index < instructionsLength)
            {
                foreach (var item in instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[index - 1].Images)
                {
                    item.SetActive(false);
                }
            }

            foreach (var item in instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[index].Images)
            {
                item.SetActive(true);
            }
        }

        /// <summary>
        /// Board steps are written through SetText; robot steps replace the current robot message
        /// with the instruction text.
        /// </summary>
        private void SetTexts()
        {
            switch (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].typeText)
            {
                case InstructionElement.TypeText.BoardText:
                    SetText(instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].instruction);
                    break;
                case InstructionElement.TypeText.RobotText:
                    MessageRobot.instance.RemoveMessage();
                    MessageRobot.instance.ShowTextMessageWith(instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].instruction);
                    break;
            }
        }



        /// <summary>
        /// Editor context-menu action that stores a converted copy of each language-0 instruction
        /// in fixedinstruction, using the serialized languageManager reference.
        /// </summary>
        [ContextMenu("Fix Arabic Text")]
        public void FixText()
        {
            for (int i = 0; i < instructionsLanguages[0].instructions.Length; i++)
            {
                instructionsLanguages[0].instructions[i].fixedinstruction = languageManager.ArabicText(instructionsLanguages[0].instructions[i].instruction);
            }
        }


        /// <summary>
        /// Replays the current step's text, layout, clip and robot message without moving
        /// currentIndex, changing maxIndex or raising any step events.
        /// </summary>
        public void PlayCurrentInstruction()
        {
            SetTexts();
            ResetScrollBar();
            TextAlligment();
            ScrollViewVertical(true);
            audioSource.Stop();
            audioSource.PlayOneShot(instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].soundClip);
            StartCoroutine(RemoveText());
            if (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].robotKeyMesaage != string.Empty && !Completed)
            {
                if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithInstructions || instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].showMessageWithotInst)
                {
                    MessageRobot.instance.ShowTextMessageWithSize(instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].robotKeyMesaage, false, 3f, instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].messageSize);
                }
            }

        }

        /// <summary>
        /// Also sets instructionsLength, so call it again after OtherLanguageIndex changes to keep
        /// the step count, fonts and sizes in line with the new language. The legacy texts take
        /// font, fontSize and fontStyle, and the TMP texts take the TMP variants.
        /// </summary>
        public void SetFontValues()
        {
            instructionsLength = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions.Length;
            // arText is an ArabicText component; the font goes to the Text component on the same
            // GameObject.
            arText.GetComponent<Text>().font = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].font;
            arText.GetComponent<Text>().fontSize = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontSize;
            arText.GetComponent<Text>().fontStyle = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontStyle;
            enText.font = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].font;
            enText.fontSize = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontSize;
            enText.fontStyle = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontStyle;


            arTextTMP.font = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontTMP;
            arTextTMP.fontSize = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontsizeTMP;
            arTextTMP.fontStyle = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontStyleTMP;
            enTextTMP.font = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontTMP;
            enTextTMP.fontSize = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontsizeTMP;
            enTextTMP.fontStyle = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].fontStyleTMP;
        }

        /// <summary>
        /// Pauses the instruction source and all extra sources; PlaySound resumes the same set.
        /// </summary>
        public void PauseSound()
        {
            audioSource.Pause();
            foreach (var item in audioSources)
            {
                item.Pause();
            }
        }

        public void PlaySound()
        {
            audioSource.UnPause();
            foreach (var item in audioSources)
            {
                item.UnPause();

            }
        }

        IEnumerator RemoveText()
        {
            float videoLength;
            if (instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].soundClip)
            {
                videoLength = instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].soundClip.length;
            }
            else
            {
                videoLength = 0f;

            }
            yield return new WaitForSeconds(videoLength);
            yield return new WaitForSeconds(.5f);
        }



        /// <summary>
        /// Sets each content rect's height to the step's scrollYsize and moves both TMP texts to
        /// the step's postionText y.
        /// </summary>
        private void ScrollViewVertical(bool value)
        {
            for (int i = 0; i < content.Length; i++)
            {
                content[i].sizeDelta = new Vector2(content[i].sizeDelta.x, instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].scrollYsize);
            }
            arTextTMP.GetComponent<RectTransform>().anchoredPosition = new Vector2(arTextTMP.GetComponent<RectTransform>().anchoredPosition.x, instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].postionText);
            enTextTMP.GetComponent<RectTransform>().anchoredPosition = new Vector2(arTextTMP.GetComponent<RectTransform>().anchoredPosition.x, instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].postionText);
        }
        /// <summary>
        /// Restores the default layout: content rects get a size delta of (0, -120) and both TMP
        /// texts go back to the anchor origin.
        /// </summary>
        public void RestScroll()
        {
            for (int i = 0; i < content.Length; i++)
            {
                content[i].sizeDelta = new Vector2(0, -120);

            }
            arTextTMP.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            enTextTMP.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }

        /// <summary>
        /// Sets every scrollbar to full size and a value of 1 before a new step is shown.
        /// </summary>
        private void ResetScrollBar()
        {
            for (int j = 0; j < 10; j++)
            {
                foreach (var item in scrollBar)
                {
                    item.size = 1f;
                    item.value = 1f;
                }
            }

        }

        private void ActiveOvjects()
        {
            foreach (var item in instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].activeObjects)
            {
                item.SetActive(true);
            }
        }
        private void InActiveObjects()
        {
            foreach (var item in instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].inActiveObjects)
            {
                item.SetActive(false);
            }
        }

        /// <summary>
        /// Only the selected language's TMP text is aligned: index 0 to the top right, other
        /// indexes to the top left.
        /// </summary>
        private void TextAlligment()
        {
            if (SettingsManager.instance.OtherLanguageIndex == 0)
            {
                arTextTMP.alignment = TextAlignmentOptions.TopRight;
            }
            else
            {
                enTextTMP.alignment = TextAlignmentOptions.TopLeft;
            }
        }

        /// <summary>
        /// Shows the same centred DoneText placeholder that PalyInstruction uses, for callers
        /// outside the step flow.
        /// </summary>
        public void ShowDoneText()
        {
            SetText(LanguageManagerUI.instance.GetMeaningWithoutFix("DoneText"));
            arTextTMP.alignment = TextAlignmentOptions.Center;
            enTextTMP.alignment = TextAlignmentOptions.Center;
        }
        /// <summary>
        /// Marks the current step completed and raises maxIndex by one, which lets
        /// PalyNextInstruction move on. At step 4 with maxIndex 4, maxIndex becomes 5.
        /// </summary>
        public void SetComplete()
        {
            maxIndex++;
            instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[currentIndex].completed = true;
        }

    }
}
