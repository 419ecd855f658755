/*
 * Controls the white-light steps. At step 5, the first pamphlet click tilts it 15° on z, shows the
 * colour line and enables zoom. A mirror click instead turns the pamphlet -30° on y. Both paths
 * disable the pamphlet collider and run GoNext. GoNext shows the screen colours after 0.5 s, then
 * 3 s later re-enables step switching, shows the notice and completes the step. MoveForward does
 * the last three actions at once, and OnClickLight switches the light's look.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using DG.Tweening;
using System.Collections;

namespace white_light_analysis
{
    public class ExperimentManager : MonoBehaviour
    {
        public GameObject light;
        public GameObject lightLine;
        public GameObject lightColorsLine;
        public GameObject screenColorsLine;
        public GameObject pamphlet;
        public Button zoomIn;
        public Material lightMat;
        private bool oneShot;

        public void OnClickPamphlet()
        {
            // oneShot is set only by the pamphlet path; disabling the collider is what stops
            // further clicks on either path.
            if (ListInstructionsManager.instance.currentIndex == 5 && !oneShot)
            {
                pamphlet.transform.DORotate(new Vector3(pamphlet.transform.eulerAngles.x, pamphlet.transform.eulerAngles.y, pamphlet.transform.eulerAngles.z + 15), 0.5f);
                lightColorsLine.SetActive(true);
                pamphlet.GetComponent<Collider>().enabled = false;
                oneShot = true;
                zoomIn.interactable = true;
                StartCoroutine(GoNext());
            }
        }
        public void OnClickMirror()
        {
            if (ListInstructionsManager.instance.currentIndex == 5 && !oneShot)
            {
                // Subtracting 30 from the y angle turns the pamphlet the other way about its
                // vertical axis, while x and z stay as they are.
                pamphlet.transform.DORotate(new Vector3(pamphlet.transform.eulerAngles.x, pamphlet.transform.eulerAngles.y-30, pamphlet.transform.eulerAngles.z), 0.5f);
                pamphlet.GetComponent<Collider>().enabled = false;
                StartCoroutine(GoNext());
            }
        }
        public void OnClickLight()
        {
            // The renderer needs at least two material slots, because slot 1 is the one replaced.
            Renderer lightRenderer = light.GetComponent<Renderer>();
            Material[] materials = lightRenderer.materials;
            materials[1] = lightMat;
            // Unity's materials getter returns an array, so the edited array must be assigned back
            // for the change to show.
            lightRenderer.materials = materials;
            lightLine.SetActive(true);
        }
        public void MoveForward()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            ListInstructionsManager.instance.SetComplete();
        }
        IEnumerator GoNext()
        {
            // Total delay before the step completes is 3.5 s from the click.
            yield return new WaitForSeconds(0.5f);
            screenColorsLine.SetActive(true);
            yield return new WaitForSeconds(3f);       
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            ListInstructionsManager.instance.SetComplete();

        }
    }

}
