/*
 * Clicking this object nudges the zoom button sideways like a press, snaps it back, then tells the
 * camera to move to position 1.
 */
using UnityEngine;
using DG.Tweening;
using Template;

public class ZoomOnMicroAgain : MonoBehaviour
{
    public Button3D zoomButton;

    Vector3 initPos;
    // Start is called before the first frame update
    void Start()
    {
        initPos = zoomButton.transform.position;
    }

    private void OnMouseDown()
    {
        // The button moves 0.0007 units on X over 0.3 seconds and then returns to the position
        // captured in Start.
        DOTween.Sequence().Append(zoomButton.transform.DOMoveX(zoomButton.transform.position.x + .0007f, .3f))
            .OnComplete(() =>
            {
                zoomButton.transform.position = initPos;
                ZoomInMicro();
            });
    }
    void ZoomInMicro()
    {
        FPSManager.instance.mainCamera.GetComponent<CameraMovement>().MoveToPos(1);
    }
}
