/*
 * Hammer that reacts to contact with the object named galena or quartezz. It locks dragging,
 * repositioning and rotation, focuses the camera, plays a mix animation and a delayed hammer
 * sound, and restores control in the matching end callback. done and done1 ensure each sample is
 * handled once, and the zoom button appears after both end callbacks have run.
 */
using Template;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace metal_properties;
public class HammerManager : MonoBehaviour
{
    private DragGameObject dragGameObject;

    private RepostionObject repostionObject;

    private RotateWhenDrag rotateWhenDrag;

    private BoxCollider boxCollider;

    private AudioSource audioSource;

    public SpatulaMixAnmation[] spatulaMixAnmation;

    public string galena;

    public string quartezz;

    public GameObject galenapiece;

    public GameObject quartzz;

    public GameObject galena1;

    public GameObject galena2;

    public CameraFucosOnObject cam;

    private bool done;

    private bool done1;

    private int counter;

    public GameObject ZoomButton;

    public AudioClip hammerSound;

    private void Start()
    {
        dragGameObject = GetComponent<DragGameObject>();
        repostionObject = GetComponent<RepostionObject>();
        rotateWhenDrag = GetComponent<RotateWhenDrag>();
        boxCollider = GetComponent<BoxCollider>();
        audioSource = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.name.Equals(galena) && !done)
        {
            cam.FocusOn(3);
            dragGameObject.blockDrag = true;
            repostionObject.activeRepostion = false;
            rotateWhenDrag.enabled = false;
            spatulaMixAnmation[0].PlayMixAnimation(EndMix);
            // Invoke finds SoundManager by its name, so renaming that method silently stops the
            // sound.
            Invoke("SoundManager", 2f);
            // The collider stays off until the end callback turns it back on, so no second trigger
            // can start while the animation plays.
            boxCollider.enabled = false;
            done = true;
        }
        if (other.name.Equals(quartezz) && !done1)
        {
            cam.FocusOn(4);
            dragGameObject.blockDrag = true;
            repostionObject.activeRepostion = false;
            rotateWhenDrag.enabled = false;
            done1 = true;
            boxCollider.enabled = false;
            Invoke("SoundManager", 2f);
            spatulaMixAnmation[1].PlayMixAnimation(EndMix1);
        }
    }

    private void EndMix()
    {
        // Stops any sound still playing from the delayed PlayOneShot.
        audioSource.Stop();
        dragGameObject.blockDrag = false;
        repostionObject.activeRepostion = true;
        rotateWhenDrag.enabled = true;
        galenapiece.SetActive(value: true);
        galena1.SetActive(value: false);
        galena2.SetActive(value: true);
        boxCollider.enabled = true;
        counter++;
        // counter is shared with EndMix1, so it reaches 2 only after both samples are done, in
        // either order.
        if (counter == 2)
        {
            ZoomButton.SetActive(value: true);
        }
        cam.FocusOff();
    }

    private void EndMix1()
    {
        audioSource.Stop();
        dragGameObject.blockDrag = false;
        repostionObject.activeRepostion = true;
        rotateWhenDrag.enabled = true;
        quartzz.SetActive(value: true);
        boxCollider.enabled = true;
        // Pairs with the same check in EndMix, whichever callback finishes second shows
        // ZoomButton.
        counter++;
        if (counter == 2)
        {
            ZoomButton.SetActive(value: true);
        }
        cam.FocusOff();
    }

    /// <summary>
    /// Marks the current instruction complete and shows the robot's NotifyCanGoNext message.
    /// </summary>
    public void CanGoNext()
    {
        ListInstructionsManager.instance.SetComplete();
        MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 3f);
    }

    public void SoundManager()
    {
        audioSource.PlayOneShot(hammerSound);
    }
}
