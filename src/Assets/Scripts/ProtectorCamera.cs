/*
 * While this object is enabled, hides the helper panel, its open button and the zoom button. On
 * disable, the two helper objects return to the active states captured at enable, and the zoom
 * button is shown again whatever its earlier state.
 */
using UnityEngine;

namespace Refraction
{
    public class ProtectorCamera : MonoBehaviour
    {
        bool statusHelper, statusOpen;
        private void OnEnable()
        {
            statusHelper = Template.UIReferncePanels.instance.helperPanel.activeInHierarchy;
            statusOpen = Template.UIReferncePanels.instance.helperPanelButton.activeInHierarchy;
            Template.UIReferncePanels.instance.helperPanelButton.SetActive(false);
            Template.UIReferncePanels.instance.helperPanel.SetActive(false);
            Template.ZoomToTools.instance.zoomBtn.gameObject.SetActive(false);
        }
        private void OnDisable()
        {
            Template.UIReferncePanels.instance.helperPanel.SetActive(statusHelper);
            Template.UIReferncePanels.instance.helperPanelButton.SetActive(statusOpen);
            Template.ZoomToTools.instance.zoomBtn.gameObject.SetActive(true);
        }
    }
}
