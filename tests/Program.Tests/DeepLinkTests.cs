using System.Security.Cryptography;
using StandIn;
using UnityEngine;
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
            Assert.True(loginPanel.activeSelf);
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
    }
}
