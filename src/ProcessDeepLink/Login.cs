using UnityEngine;

namespace Template
{
    // The sign-in that a deep link hands over to: the token and domain it stored are checked with the platform.
    public class Login : MonoBehaviour
    {
        public static Login instance;

        [SerializeField]
        private GameObject loginPanel, loadingPanel;

        private void Awake()
        {
            if (instance)
            {
                Destroy(gameObject);
                return;
            }
            instance = this;
        }

        public void CheckLogin()
        {
            loadingPanel.SetActive(true);
            APIManager.instance.domain = PlayerPrefs.GetString("Domain");
            APIManager.instance.Check(OnChecked);
        }

        private void OnChecked(bool success)
        {
            loadingPanel.SetActive(false);
            loginPanel.SetActive(!success);
        }
    }
}
