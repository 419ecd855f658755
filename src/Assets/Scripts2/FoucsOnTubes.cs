/*
 * Toggles the FPSManager focus camera with a pair of buttons wired in Awake. Each handler switches
 * the camera and shows only the opposite button, so one button is visible at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
public class FoucsOnTubes : MonoBehaviour
{
    public Button foucsOn;
    public Button foucsOff;
    void Awake()
    {
        foucsOn.onClick.AddListener(FoucsOn);
        foucsOff.onClick.AddListener(FoucsOff);
    }

  public void FoucsOn()
    {
        FPSManager.instance.SetFocusCameraOn();
        foucsOn.gameObject.SetActive(false);
        foucsOff.gameObject.SetActive(true);
    }

    public void FoucsOff()
    {
        FPSManager.instance.SetFocusCameraOff();
        foucsOn.gameObject.SetActive(true);
        foucsOff.gameObject.SetActive(false);
    }
}
