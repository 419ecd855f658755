/*
 * Returns a ruler tool to its usable state. ResetTools re-enables repositioning, dragging,
 * rotation, height handling and this object's collider. It also clears the fixed flag of the
 * fixObjectData entry at Ruleindex, switches to the main camera and re-enables fixCollider one
 * second later. Start caches the sibling components, so they must all be on this GameObject.
 */
using Template;
using UnityEngine;

public class MultipleRulerEvents : MonoBehaviour
{
    RepostionObject repostion;
    DragGameObject dragGame;
    RotateWhenDrag rotate;
    FixObjectV1 fixObject;
    Collider collider;
    public Collider fixCollider;
    public int Ruleindex;
    ObjectHight objectHight;
    private void Start()
    {
        repostion = GetComponent<RepostionObject>();
        dragGame = GetComponent<DragGameObject>();
        rotate = GetComponent<RotateWhenDrag>();
        fixObject = GetComponent<FixObjectV1>();
        collider = GetComponent<Collider>();
        objectHight = GetComponent<ObjectHight>();
    }
    public void ResetTools()
    {
        repostion.activeRepostion = true;
        dragGame.blockDrag = false;
        rotate.enabled = true;
        fixObject.fixObjectData[Ruleindex].isFixed = false;
        collider.enabled = true;
        objectHight.enabled = true;
        EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
        // Invoke finds the method by name, so renaming ResetCollider also requires changing this
        // string.
        Invoke("ResetCollider", 1.0f);
    }
    public void ResetCollider()
    {
        fixCollider.enabled = true;
    }
}
