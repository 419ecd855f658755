/*
 * Handles a click on this rock during instruction step 8, unless it is already shined,
 * fpsController is active or the camera is rotating. It then closes the magnifying glass, adds to
 * QuartzzManager's shared counter, focuses camera target 2 and starts IsMoving. It also lights the
 * rock, disables the BoxColliders of rocks[0] and rocks[1] so they stop receiving clicks, and
 * unlocks the dropdown.
 */
using Template;
using TMPro;
using UnityEngine;
namespace metal_properties;
public class GalenaManager : MonoBehaviour
{
    public CameraFucosOnObject cam;

    public Animator anim;

    public GameObject light;

    public GameObject[] rocks;

    public QuartzzManager magM;

    public GameObject canvas;

    public bool isShined;

    public TMP_Dropdown dropdown;

    public GameObject fpsController;

    private void OnMouseDown()
    {
        if ((ListInstructionsManager.instance.currentIndex == 8) && (!isShined && !fpsController.active && !FPSManager.instance.cameraMove.isRotateCamera))
        {
            ZoomControl.instance.ActiveMagnifyingGlass(false);
            magM.counter++;
            cam.FocusOn(2);
            anim.SetBool("IsMoving", value: true);
            light.SetActive(value: true);
            isShined = true;
            rocks[0].GetComponent<BoxCollider>().enabled = false;
            rocks[1].GetComponent<BoxCollider>().enabled = false;
            dropdown.interactable = true;
        }
    }

    private void InterActableButton()
    {
        canvas.SetActive(value: true);
    }

    public void IsFinishedCheck()
    {
        // Lets a rock that has not been shined take clicks again after another rock turned its
        // collider off.
        if (!isShined)
        {
            GetComponent<BoxCollider>().enabled = true;
        }
    }
}
