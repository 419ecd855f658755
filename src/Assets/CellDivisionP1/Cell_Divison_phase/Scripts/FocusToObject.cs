/*
 * Moves a clickable object to the finalPos pose when clicked and returns it when PutObjectBack is
 * called. Meanwhile the mask is shown and the helper buttons are disabled. Start caches the
 * original pose, and isFocus blocks a second focus until the return move has finished.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace CellDivision
{
public class FocusToObject : MonoBehaviour
{
    private Vector3 initPos;
    private Quaternion initRot;
    private SetpData setp;

    public GameObject finalPos;
    public GameObject BackButton;
    [HideInInspector]
    public bool isFocus;
    private void Start()
    {
        initPos = transform.position;
        initRot = transform.rotation;
        setp = GetComponent<SetpData>();
    }
    /// <summary>
    /// Ignores the click while the camera rotates, while a camera other than index 0 is active,
    /// while zoom is on, or while the quiz panel is visible.
    /// </summary>
    private void OnMouseDown()
    {
        if (FPSManager.instance.cameraMove.isRotateCamera)
        {
            return;
        }
        if (FPSManager.instance.indexCamera != 0)
        {
            return;
        }
        if (ZoomControl.instance.active)
        {
            return;
        }
        if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
        {
            return;
        }
        if (DOTween.IsTweening(this) || isFocus)         {
            return;
        }
        if (HelperPanel.instance)
        {
            HelperPanel.instance.EnDisButtons(false, null, true);

        }
        else
        {
            UIReferncePanels.instance.helperPanelButton.GetComponent<UnityEngine.UI.Button>().interactable = false;

        }
        UIReferncePanels.instance.maskImg.SetActive(true);
        transform.DOMove(finalPos.transform.position, 0.7f);
        transform.DORotate(finalPos.transform.rotation.eulerAngles, 0.7f);
        isFocus = true;
        XAPISender.instance.SendLRSEvent("Open Cell Cycle Data",ADLVerbs.instance.Completed, string.Empty);
        BackButton.SetActive(true);

    }
    public  void PutObjectBack()
    {
        BackButton.SetActive(false);
        // Completes this object's step on every return, using the SetpData fetched from the same
        // GameObject in Start.
        StepsOrderManager.instance.SetStepCompleted(setp.index);
        transform.DORotate(initRot.eulerAngles, 0.7f);
        transform.DOMove(initPos, 0.7f).OnComplete(()=> {
            isFocus = false;
        });
    }
}
}
