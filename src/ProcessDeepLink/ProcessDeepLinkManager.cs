/*
 * Receives app deep links, decrypts the query into ReceveDeepLinkData and routes the session from
 * it. A single persistent instance subscribes to Application.deepLinkActivated and also handles
 * the launch URL. The handler waits for the UniWebView instance, sets its headers and optional SSO
 * page, and stores the token and domain in PlayerPrefs. It then picks a DeepLinkType and an API
 * type from the ids present, unloads the extra scene, hides the web view and starts the login
 * check.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Template
{
    /// <summary>
    /// Field names match the keys of the decrypted JSON, since JsonUtility fills fields by name;
    /// absent keys leave defaults, which the IsNullOrEmpty checks treat as missing.
    /// </summary>
    public class ReceveDeepLinkData
    {
        public string token;
        public string domain;
        public string classroom_id;
        public string section_id;
        public string id;
        public string competition_experiment_id;
        public string competition;
        public string experiment_id;
        public string type;
        public string individual;
        public string mobile_url;
        public string number_id;
        public string mobile_version;
        public string name;
        public string sso;
        public string external_browser_url;
        public string socialite;
    }

    public class ProcessDeepLinkManager : MonoBehaviour
    {
        public static ProcessDeepLinkManager instance { get; private set; }
        public DeepLinkType type;
        public ReceveDeepLinkData receveDeepLinkData;
        public string deeplinkURL;
        public bool isSet;
        public bool isWebView;

        private void Awake()
        {
            // The first instance survives scene loads and any duplicate destroys itself, so the
            // event is subscribed once.
            if (instance == null)
            {
                instance = this;

                Application.deepLinkActivated += this.OnDeepLinkActivated;
                if (!string.IsNullOrEmpty(Application.absoluteURL))
                {
                    // Cold start and Application.absoluteURL not null so process Deep Link.
                    OnDeepLinkActivated(Application.absoluteURL);
                }
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        private async void OnDeepLinkActivated(string url)
        {
            // Update DeepLink Manager global variable, so URL can be accessed from anywhere.
            this.deeplinkURL = url;

            // Decode the URL to determine action. 

            string[] urlParts = url.Split('?');
            // Only the text after the first '?' is used; a URL without '?' is ignored, and any
            // further '?' segments are dropped.
            if (urlParts.Length < 2) return;
            string encrytedToken = urlParts[1];

            // This fixed query skips decryption and only deletes downloaded files once the web
            // view exists.
            if (encrytedToken == "Delete_All")
            {
                // Task.Yield hands control back and the check repeats, so the handler waits for as
                // long as UniWebView.instance is missing.
                while (!UniWebView.instance)
                {
                    await Task.Yield();
                }
                AssetBundlesHandler.instance.DeleteFiles();
                return;
            }

            string decryptedToken = OpenSSL.Aes256CbcEncrypter.Decrypt(encrytedToken);
            receveDeepLinkData = JsonUtility.FromJson<ReceveDeepLinkData>(decryptedToken);

            // An external browser URL ends processing before any header, token or routing step.
            if (!string.IsNullOrEmpty(receveDeepLinkData.external_browser_url))
            {
                Application.OpenURL(receveDeepLinkData.external_browser_url);
                return;
            }


            while (!UniWebView.instance)
            {
                await Task.Yield();
            }

            if (!string.IsNullOrEmpty(receveDeepLinkData.socialite))
            {
                UniWebView.instance.SetHeaderField("socialite", receveDeepLinkData.socialite);
            }
            else
            {
                // Without a socialite value, the header is set to null rather than keeping a value
                // from an earlier link.
                UniWebView.instance.SetHeaderField("socialite", null);
            }
            if (!string.IsNullOrEmpty(receveDeepLinkData.sso))
            {
                UniWebView.instance.Load(receveDeepLinkData.sso);
                UniWebView.instance.Initilized();
            }

            // Token and domain are required before anything is saved; the four mobile fields after
            // them are required before routing.
            if (string.IsNullOrEmpty(receveDeepLinkData.token) || string.IsNullOrEmpty(receveDeepLinkData.domain)) return;

            PlayerPrefs.SetString("Token", receveDeepLinkData.token);
            PlayerPrefs.SetString("Domain", receveDeepLinkData.domain);

            if (string.IsNullOrEmpty(receveDeepLinkData.mobile_url) || string.IsNullOrEmpty(receveDeepLinkData.number_id) || string.IsNullOrEmpty(receveDeepLinkData.mobile_version) || string.IsNullOrEmpty(receveDeepLinkData.name)) return;



            // Checks run in order and the first match wins: classroom plus section, then
            // competition, then id with competition experiment and individual, then id with
            // competition experiment alone, then experiment with type, then experiment alone. For
            // example, id, competition_experiment_id and individual all set routes to
            // IndividualFree, not Schools.
            if ((!string.IsNullOrEmpty(receveDeepLinkData.classroom_id) && !string.IsNullOrEmpty(receveDeepLinkData.section_id)))
            {
                type = DeepLinkType.Default;
                AssetBundlesHandler.instance.currentClassroomId = receveDeepLinkData.classroom_id;
                AssetBundlesHandler.instance.currentSectionId = receveDeepLinkData.section_id;
                APIManager.instance.type = TypeAPI.Schools;
            }
            else if (!string.IsNullOrEmpty(receveDeepLinkData.competition) && !string.IsNullOrEmpty(receveDeepLinkData.competition_experiment_id))
            {

                type = DeepLinkType.Competition;
                APIManager.instance.type = TypeAPI.Tenant;
            }
            else if (!string.IsNullOrEmpty(receveDeepLinkData.id) && !string.IsNullOrEmpty(receveDeepLinkData.competition_experiment_id) && !string.IsNullOrEmpty(receveDeepLinkData.individual))
            {

                type = DeepLinkType.Competition;
                APIManager.instance.type = TypeAPI.IndividualFree;
            }
            else if (!string.IsNullOrEmpty(receveDeepLinkData.id) && !string.IsNullOrEmpty(receveDeepLinkData.competition_experiment_id))
            {

                type = DeepLinkType.Competition;
                APIManager.instance.type = TypeAPI.Schools;
            }
            else if (!string.IsNullOrEmpty(receveDeepLinkData.experiment_id) && !string.IsNullOrEmpty(receveDeepLinkData.type))
            {

                type = DeepLinkType.Individual;
                AssetBundlesHandler.instance.currentId = receveDeepLinkData.experiment_id;
                // Any type other than exactly "free" is treated as paid.
                if (receveDeepLinkData.type == "free")
                {
                    APIManager.instance.type = TypeAPI.IndividualFree;

                }
                else
                {
                    APIManager.instance.type = TypeAPI.IndividualPaid;

                }
            }
            else if (!string.IsNullOrEmpty(receveDeepLinkData.experiment_id))
            {
                type = DeepLinkType.View;
                APIManager.instance.type = TypeAPI.Schools;
            }
            else return;


            // isSet is reached only when a route matched.
            isSet = true;

            // With exactly two scenes loaded, the one at index 1 is unloaded and events are
            // resumed.
            if (SceneManager.sceneCount - 1 == 1)
            {
                SceneManager.UnloadSceneAsync(SceneManager.GetSceneAt(1));

                if (EventsManager.instance)
                {
                    EventsManager.instance.Resum();
                }
            }
            if (UniWebView.instance)
            {
                // An active offline panel stops here, leaving the web view shown and login
                // unchecked.
                if (UniWebView.instance.offlinePanel.activeInHierarchy)
                    return;
                if (UniWebView.instance.started)
                    isWebView = true;

            }
            UniWebView.instance.Hide();
            Login.instance.CheckLogin();
        }
    }
}
