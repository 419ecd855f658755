/*
 * Sets up a template main board panel's buttons each time this component is enabled, based on the
 * experiment type in SettingsManager. With WithoutInstructions, the result and settings buttons
 * are shown and the switchers button is hidden. With WithInstructions, the result button is
 * hidden, the switchers button is shown and the settings button appears after five seconds. Any
 * other type leaves all three buttons unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace ElephantsToothpaste
{
    public class MainBoardPanel : MonoBehaviour
    {
        [SerializeField] Template.MainBoardPanel mainBoardPanel;

        void OnEnable()
        {
            if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithoutInstructions)
            {
                mainBoardPanel.resueltButton.gameObject.SetActive(true);
                UIReferences.instance.switchersButton.SetActive(false);
                mainBoardPanel.settingButton.gameObject.SetActive(true);

            }
            if(SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithInstructions)
            {
                mainBoardPanel.resueltButton.gameObject.SetActive(false);
                UIReferences.instance.switchersButton.SetActive(true);
                StartCoroutine(ActiveSettingButtonAfter());
            }
        }

        IEnumerator ActiveSettingButtonAfter()
        {
            // The coroutine runs on this component, so deactivating the object within the five
            // seconds stops it and the settings button stays hidden.
            yield return new WaitForSeconds(5);
            mainBoardPanel.settingButton.gameObject.SetActive(true);
        }
    }
}
