using System.Linq;
using System.Security.Cryptography;
using AutoLocalization;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    using Template;

    public class DeepLinkTests : SceneTest
    {
        // A link whose token was made (openssl enc -aes-256-cbc -md md5) with a passphrase that is not the product's.
        const string ForeignLink = "labs://open?U2FsdGVkX19f/0lPLmhpaRGkvF3cxakW14FOtho2A2jfwEFsoJIsHOHUj7dvCjEkbU+v6sPIK4A8t4cb7B5ugw==";

        [Fact]
        public void LinkWhoseTokenCannotBeDecryptedIsRefused()
        {
            var webView = Make<UniWebView>("WebView");
            webView.offlinePanel = new GameObject("Offline");
            var login = Make<Login>("Login");
            var loginPanel = new GameObject("LoginPanel");
            var loadingPanel = new GameObject("Loading");
            loadingPanel.SetActive(false);
            Set(login, "loginPanel", loginPanel);
            Set(login, "loadingPanel", loadingPanel);
            var api = Make<APIManager>("API");
            foreach (var b in new MonoBehaviour[] { webView, login, api }) b.gameObject.SetActive(true);

            Application.absoluteURL = ForeignLink;
            var manager = Make<ProcessDeepLinkManager>("DeepLink");
            manager.gameObject.SetActive(true);
            Host.Frames(3);

            Assert.Contains(Host.Exceptions, e => e is CryptographicException);
            Assert.False(manager.isSet);
            Assert.Equal("", PlayerPrefs.GetString("Token"));
            Assert.False(loadingPanel.activeSelf);
        }

        [Fact]
        public void SignInThatTheLinkHandsOverToIsRefusedWithoutTheServer()
        {
            var login = Make<Login>("Login");
            GameObject loginPanel = new GameObject("LoginPanel"), loadingPanel = new GameObject("Loading");
            loginPanel.SetActive(false);
            loadingPanel.SetActive(false);
            Set(login, "loginPanel", loginPanel);
            Set(login, "loadingPanel", loadingPanel);
            var api = Make<APIManager>("API");
            login.gameObject.SetActive(true);
            api.gameObject.SetActive(true);
            PlayerPrefs.SetString("Token", "link-token");
            PlayerPrefs.SetString("Domain", "https://school.example/api/");

            login.CheckLogin();
            Assert.True(loadingPanel.activeSelf);
            Host.Frames(3);

            Assert.Equal("https://school.example/api/", api.domain);
            Assert.False(loadingPanel.activeSelf);
            Assert.True(loginPanel.activeSelf);
        }

        [Theory]
        [InlineData(true, SettingsManager.ExpirmentType.WithInstructions, ExpiremntType.Instruction)]
        [InlineData(false, SettingsManager.ExpirmentType.All, ExpiremntType.WithoutInstruction)]
        public void EachPlayTypeButtonSetsItsModeAndOpensTheBench(bool withInstructions, SettingsManager.ExpirmentType mode, ExpiremntType type)
        {
            TextMeshProUGUI boardText = Board(new[] { "Welcome to the lab", "Pour the acid", "The end" });
            var panel = Make<SelectPlayTypePanel>("SelectPlayType");
            Button with = Make<Button>("With"), without = Make<Button>("Without");
            GameObject bench = new GameObject("Bench"), cover = new GameObject("Cover");
            bench.SetActive(false);
            BoxCollider beaker = Make<BoxCollider>("Beaker");
            beaker.enabled = false;
            Set(panel, "withInstructionButton", with);
            Set(panel, "withoutInstructionButton", without);
            Set(panel, "nextInstructionIndex", 1);
            Set(panel, "activeObjects", new[] { bench });
            Set(panel, "inAactiveObjects", new[] { cover });
            Set(panel, "collider", new[] { beaker });
            foreach (Component c in new Component[] { with, without, beaker, panel }) c.gameObject.SetActive(true);
            Host.Frame();

            Host.Click(withInstructions ? with : without);

            Assert.Equal(mode, SettingsManager.instance.ExpType);
            Assert.Equal(type, ExpirmentDataManager.instance.ExpiremntType);
            Assert.Equal("Pour the acid", boardText.text);
            Assert.False(panel.gameObject.activeSelf);
            Assert.True(bench.activeSelf);
            Assert.False(cover.activeSelf);
            Assert.True(beaker.enabled);
            Assert.True(Timer1.instance.timerIsRunning);
            Assert.Empty(Host.Exceptions);
        }

        // The experiment's instruction board in English, as the scene holds it; the first step plays by itself.
        static TextMeshProUGUI Board(string[] steps)
        {
            GameObject Panel(string name) { var go = new GameObject(name); go.SetActive(false); return go; }
            var all = new System.Collections.Generic.List<Component>();
            T Add<T>(string name) where T : Component { T c = Make<T>(name); all.Add(c); return c; }

            Add<SettingsManager>("Settings");
            Add<LanguageManager>("Language");
            Add<ExpirmentDataManager>("ExpirmentData").userExpirmentsData = new ExpirmentData();
            Add<Bridge>("Bridge");
            Add<ProjectManager>("ProjectManager").projectType = ProjectType.Itch;
            Add<Timer1>("Timer1");
            Add<ListExperimentObjects>("Tools").elements = new GameObject[0];
            MainLoacalPanel local = Add<MainLoacalPanel>("MainLocal");
            Set(local, "restartButton", Add<Button>("Restart"));
            Set(local, "pauseButton", Add<Button>("Pause"));
            UIReferncePanels ui = Add<UIReferncePanels>("Panels");
            var elements = Enumerable.Range(0, 8).Select(i => new UIObjectElemnet { obj = Panel("Panel" + i) }).ToArray();
            ui.languageUIElemnets = new[] { new LanguageUIElemnets { uIObjectElemnets = elements }, new LanguageUIElemnets { uIObjectElemnets = elements } };
            ui.helperPanel = Panel("Helper");
            ui.helperPanelButton = Panel("HelperButton");
            ui.mainLocalPanel = Panel("MainLocalPanel");
            ui.startLaodingPanel = Panel("Loading");
            HintButton hint = Add<HintButton>("Hint");
            Set(hint, "objButton", Panel("HintObject"));
            Set(hint, "hintButton", Add<Button>("HintButton"));
            Set(hint, "countTextTMP", Add<TextMeshProUGUI>("HintCount"));
            hint.onActiveHint = new UnityEvent();

            ListInstructionsManager list = Add<ListInstructionsManager>("Instructions");
            list.gameObject.AddComponent<AudioSource>();
            InstructionElement[] elementsOfSteps = steps.Select((t, i) => new InstructionElement { instruction = t, plyNextAuto = i == 0, robotKeyMesaage = "", Images = new GameObject[0], activeObjects = new GameObject[0], inActiveObjects = new GameObject[0] }).ToArray();
            list.instructionsLanguages = new[] { new LanguageElments { instructions = elementsOfSteps }, new LanguageElments { instructions = elementsOfSteps } };
            Set(list, "arText", Add<Text>("ArText").gameObject.AddComponent<ArabicText>());
            Set(list, "enText", Add<Text>("EnText"));
            TextMeshProUGUI arTextTMP = Add<TextMeshProUGUI>("ArTextTMP"), boardText = Add<TextMeshProUGUI>("EnTextTMP");
            arTextTMP.gameObject.AddComponent<RectTransform>();
            boardText.gameObject.AddComponent<RectTransform>();
            Set(list, "arTextTMP", arTextTMP);
            Set(list, "enTextTMP", boardText);
            Set(list, "arTextFixerTMP", arTextTMP.gameObject.AddComponent<ArabicFixerTMPRO>());
            Set(list, "content", new RectTransform[0]);
            Set(list, "scrollBar", new Scrollbar[0]);
            Set(list, "audioSources", new AudioSource[0]);
            list.playInstruction = new UnityEvent();
            list.endInstructionSound = new UnityEvent();
            foreach (string side in new[] { "Ar", "En" })
            {
                NavigationInstructions navigation = Add<NavigationInstructions>("Navigation" + side);
                navigation.nextbutton = Add<Button>("Next" + side);
                navigation.prevbutton = Add<Button>("Prev" + side);
                Set(list, side == "Ar" ? "navigationInstructions" : "navigationInstructionsEn", navigation);
            }

            all[0].gameObject.SetActive(true);
            SettingsManager.instance.LanguageIndex = 1;
            SettingsManager.instance.OtherLanguageIndex = 1;
            foreach (Component c in all) c.gameObject.SetActive(true);
            Host.Frame();
            ListInstructionsManager.instance.PalyNext();
            return boardText;
        }
    }
}
