using UnityEngine;

namespace Template
{
    // The learning platform's page shown over the app, through the UniWebView plug-in.
    public class UniWebView : MonoBehaviour
    {
        public static UniWebView instance;

        // Shown instead of the page when there is no connection.
        public GameObject offlinePanel;

        // Set once the page has been loaded and shown.
        public bool started;

        private global::UniWebView webView;

        private void Awake()
        {
            if (instance)
            {
                Destroy(gameObject);
                return;
            }
            instance = this;
            DontDestroyOnLoad(gameObject);

            webView = GetComponent<global::UniWebView>();
            if (!webView)
                webView = gameObject.AddComponent<global::UniWebView>();
        }

        public void Load(string url)
        {
            webView.Load(url);
        }

        public void SetHeaderField(string key, string value)
        {
            webView.SetHeaderField(key, value);
        }

        public void Initilized()
        {
            bool offline = Application.internetReachability == NetworkReachability.NotReachable;
            offlinePanel.SetActive(offline);
            if (offline)
                return;

            webView.Show();
            started = true;
        }

        public void Hide()
        {
            webView.Hide();
        }
    }
}
