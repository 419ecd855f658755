/*
 * Drives a yes/no restart confirmation. Enabling the panel pauses EventsManager and
 * MainLoacalPanel, and either answer resumes both. Yes reloads the experiment scene, sends
 * experiment data when ExpirmentDataManager exists, and logs the press through XAPISender. No only
 * hides the panel and logs that press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace Template
{
    public class ConfirmationReplayPanel : MonoBehaviour
    {
        [SerializeField]
        private Button yesButton;
        [SerializeField]
        private Button noButton;

        [SerializeField]
        private GameObject panel;

        private void Awake()
        {
            // Awake runs once per component, so re-enabling the panel does not add duplicate
            // listeners.
            yesButton.onClick.AddListener(YesButton);
            noButton.onClick.AddListener(NoButton);
        }

        private void OnEnable()
        {
            EventsManager.instance.Pause();
            MainLoacalPanel.instance.pause = true;
        }
        private void YesButton()
        {
            ReplayButton();
            EventsManager.instance.Resum();
            MainLoacalPanel.instance.pause = false;
            if (ExpirmentDataManager.instance)
            {
                ExpirmentDataManager.instance.SendDataToBackEnd();

            }

            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Yes Restart Button pressed", "http://learning-vendor.example/xAPI/verb/pressed", "http://id.tincanapi.com/activitytype/step");
            }
        }

        private void NoButton()
        {
            EventsManager.instance.Resum();
            MainLoacalPanel.instance.pause = false;
            panel.SetActive(false);
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("NO Restart Button pressed", "http://learning-vendor.example/xAPI/verb/pressed", "http://id.tincanapi.com/activitytype/step");
            }
        }
        private void ReplayButton()
        {

            if (AssetBundlesHandler.instance)
            {
                // With AssetBundlesHandler present, only the scene at build index 1 is unloaded,
                // and it is loaded again additively once the unload completes, leaving other
                // loaded scenes in place. Otherwise the active scene is reloaded by name.
                SceneManager.UnloadSceneAsync(1).completed += (a) =>
                {
                    SceneManager.LoadScene(1, LoadSceneMode.Additive);
                };

            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }



        }
    }
}
