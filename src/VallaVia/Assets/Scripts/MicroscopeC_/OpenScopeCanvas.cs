/*
 * Shows the microscope UI and its blur layer when this object is clicked, and CloseScope hides
 * both again, keeping the BlurImage open flag in step.
 */
using UnityEngine;
using Krivodeling.UI.Effects;
namespace MicroScope
{
    public class OpenScopeCanvas : MonoBehaviour
    {
        [SerializeField] GameObject uiObj, blurObj;
        [SerializeField] BlurImage blurImage;
        [SerializeField] UIBlur blurMicroScreen, blurWorldScreen;

        /// <summary>
        /// Unity calls this when the mouse is pressed over this object's collider; CloseScope
        /// reverses each step.
        /// </summary>
        public void OnMouseDown()
        {
            uiObj.SetActive(true);
            blurObj.SetActive(true);
            blurImage.IsOpen = true;

        }
        public void CloseScope()
        {
            uiObj.SetActive(false);
            blurObj.SetActive(false);
            blurImage.IsOpen = false;
        }

    }
}
