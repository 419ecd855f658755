/*
 * Reacts when the object named mica enters this trigger. It locks dragging, rotation and
 * repositioning and starts the mix animation. After 3 seconds it sets the Move animation flag and
 * plays micaSound. When the animation ends, it restores control and completes the current step.
 * ActivationTimer shows mice and hides peel.
 */
using Template;
using UnityEngine;

namespace metal_properties;
public class KnifeManager : MonoBehaviour
{
    private DragGameObject dragGameObject;

    private RepostionObject repostionObject;

    private SpatulaMixAnmation spatulaMixAnmation;

    private RotateWhenDrag rotateWhen;

    public GameObject mice;

    public GameObject peel;

    public string mica;

    public AudioSource audioSource;

    public AudioClip micaSound;

    public Animator anim;

    private void Start()
    {
        dragGameObject = GetComponent<DragGameObject>();
        repostionObject = GetComponent<RepostionObject>();
        spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
        rotateWhen = GetComponent<RotateWhenDrag>();
    }

    private void OnTriggerEnter(Collider other)
    {
        // There is no one-time flag, so each entry of mica schedules its own delayed animation and
        // sound.
        if (other.name.Equals(mica))
        {
            // Invoke finds PlayAnim and AudioPlay by name, so renaming either method breaks these
            // calls.
            Invoke("PlayAnim", 3f);
            dragGameObject.blockDrag = true;
            rotateWhen.enabled = false;
            repostionObject.activeRepostion = false;
            Invoke("AudioPlay", 3f);
            spatulaMixAnmation.PlayMixAnimation(EndMix);
        }
    }

    private void EndMix()
    {
        audioSource.Stop();
        dragGameObject.blockDrag = false;
        rotateWhen.enabled = true;
        repostionObject.activeRepostion = true;
        StepsOrderTemplate.instance.SetStepCompleted();
    }

    private void AudioPlay()
    {
        audioSource.PlayOneShot(micaSound);
    }

    private void PlayAnim()
    {
        anim.SetBool("Move", value: true);
    }

    public void ActivationTimer()
    {
        mice.SetActive(value: true);
        peel.SetActive(value: false);
    }
}
