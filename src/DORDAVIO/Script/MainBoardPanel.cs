/*
 * Sets up the board's buttons each time this panel is enabled, according to the experiment type in
 * SettingsManager. Without instructions, the switcher is hidden and the result and setting buttons
 * appear at once. With instructions, the switcher is shown and only the setting button appears,
 * five seconds later.
 */
using System.Collections;
using UnityEngine;
using Template;

namespace Acid_and_base_neutralization
{
    public class MainBoardPanel : MonoBehaviour
    {
        [SerializeField] Template.MainBoardPanel mainBoardPanel;
        private void OnEnable()
        {
            if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithoutInstructions)
            {
                UIReferences.instance.switchersButton.SetActive(false);
                mainBoardPanel.resueltButton.gameObject.SetActive(true);
                mainBoardPanel.settingButton.gameObject.SetActive(true);
            }
            if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithInstructions)
            {
                UIReferences.instance.switchersButton.SetActive(true);
                StartCoroutine(ActiveSettingButtonAfter());
            }
        }

        /// <summary>
        /// The delay runs on this component, so disabling the panel within five seconds stops the
        /// coroutine before the setting button appears.
        /// </summary>
        IEnumerator ActiveSettingButtonAfter()
        {
            yield return new WaitForSeconds(5);
            mainBoardPanel.settingButton.gameObject.SetActive(true);
        }
    }
}
