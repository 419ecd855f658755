using System.Security.Cryptography;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    using Template;

    public class DeepLinkTests : LabScene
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

            // The link is placed in Application.absoluteURL before ProcessDeepLinkManager is
            // activated, so the manager finds it the first time it runs.
            Application.absoluteURL = ForeignLink;
            var manager = Make<ProcessDeepLinkManager>("DeepLink");
            manager.gameObject.SetActive(true);
            Host.Frames(3);

            // The failed decryption is expected to be collected in Host.Exceptions rather than
            // thrown out of the test, and nothing from the link may be kept.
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
            // CheckLogin takes its token and domain from these PlayerPrefs entries, and the domain
            // ends up on APIManager.domain.
            PlayerPrefs.SetString("Token", "link-token");
            PlayerPrefs.SetString("Domain", "https://school.example/api/");

            login.CheckLogin();
            Assert.True(loadingPanel.activeSelf);
            Host.Frames(3);

            Assert.Equal("https://school.example/api/", api.domain);
            Assert.False(loadingPanel.activeSelf);
            Assert.True(loginPanel.activeSelf);
        }

        /// <summary>
        /// Each case pairs one button with the SettingsManager mode and the ExpirmentDataManager
        /// type it must set. Both buttons must open the bench in the same way.
        /// </summary>
        [Theory]
        [InlineData(true, SettingsManager.ExpirmentType.WithInstructions, ExpiremntType.Instruction)]
        [InlineData(false, SettingsManager.ExpirmentType.All, ExpiremntType.WithoutInstruction)]
        public void EachPlayTypeButtonSetsItsModeAndOpensTheBench(bool withInstructions, SettingsManager.ExpirmentType mode, ExpiremntType type)
        {
            Lab(new[] { Step("Welcome to the lab", auto: true), Step("Pour the acid"), Step("The end") });
            LabTest.On(LabTest.Serialized(Make<ListExperimentObjects>("Tools")));
            ListInstructionsManager.instance.PalyNext();
            var panel = Make<SelectPlayTypePanel>("SelectPlayType");
            Button with = Make<Button>("With"), without = Make<Button>("Without");
            GameObject bench = new GameObject("Bench"), cover = new GameObject("Cover");
            bench.SetActive(false);
            BoxCollider beaker = Make<BoxCollider>("Beaker");
            beaker.enabled = false;
            Set(panel, "withInstructionButton", with);
            Set(panel, "withoutInstructionButton", without);
            // Index 1 is the "Pour the acid" step, which the board must show after either click.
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
            // The experiment timer must be running after either choice.
            Assert.True(Timer1.instance.timerIsRunning);
            Assert.Empty(Host.Exceptions);
        }
    }
}
