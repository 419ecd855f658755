/*
 * Shows the main board's settings button each time this panel is enabled. For the All experiment
 * type it appears at once and the switchers button is hidden; for WithInstructions it appears
 * after five seconds. Other types change nothing.
 */
using System.Collections;
using UnityEngine;


namespace How_do_I_determine_the_density_of_some_objects
{
    public class MainBoardPanel : MonoBehaviour
    {
        [SerializeField] private Template.MainBoardPanel mainBoardPanel;

        void OnEnable()
        {
            if (Template.SettingsManager.instance.ExpType == Template.SettingsManager.ExpirmentType.All)
            {
                Template.UIReferences.instance.switchersButton.SetActive(false);
                mainBoardPanel.settingButton.gameObject.SetActive(true);
            }
            if (Template.SettingsManager.instance.ExpType == Template.SettingsManager.ExpirmentType.WithInstructions)
            {
                StartCoroutine(ActiveSettingButtonAfter());
            }
        }
        /// <summary>
        /// The coroutine stops if the object is disabled before the five seconds pass.
        /// </summary>
        IEnumerator ActiveSettingButtonAfter()
        {
            yield return new WaitForSeconds(5f);
            mainBoardPanel.settingButton.gameObject.SetActive(true);
        }
    }
}
