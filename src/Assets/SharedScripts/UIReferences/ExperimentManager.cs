using UnityEngine;
using UnityEngine.SceneManagement;

namespace BufferSolution
{
    // The retry panel's two choices: try the experiment again from the start, or end it and see the results.
    public class ExperimentManager : MonoBehaviour
    {
        public string objectName;

        public void ReTry()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        public void EndExp()
        {
            UIRefernce.instance.reTryPanel.SetActive(false);
            UIRefernce.instance.ShowResultTable();
        }
    }
}
