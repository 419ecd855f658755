/*
 * Sets up a stirring rod. When it enters the object named by evap, dragging, repositioning and
 * rotation are switched off while the mix animation plays. EndAnimation restores them and marks
 * the current step complete.
 */
using UnityEngine;
using Template;

public class StirringRodManager : MonoBehaviour
{
    DragGameObject dragGameObject;
    RepostionObject repostionObject;
    SpatulaMixAnmation spatulaMixAnmation;
    RotateWhenDrag rotateWhenDrag;

    public string evap;

    void Start()
    {
        dragGameObject = GetComponent<DragGameObject>();
        repostionObject = GetComponent<RepostionObject>();
        spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
        rotateWhenDrag = GetComponent<RotateWhenDrag>();
    }

    private void OnTriggerEnter(Collider other)
    {
        
        if (other.name.Equals(evap))
        {
            dragGameObject.blockDrag = true;
            repostionObject.activeRepostion = false;
            rotateWhenDrag.enabled = false;

            // EndAnimation is passed as the callback, so the controls return only when the mix
            // animation reports it has finished.
            spatulaMixAnmation.PlayMixAnimation(EndAnimation);
        }
    }

    void EndAnimation()
    {
        dragGameObject.blockDrag = false;
        rotateWhenDrag.enabled = true;
        repostionObject.activeRepostion = true;

        // Completion is reported after the controls are restored.
        StepsOrderTemplate.instance.SetStepCompleted();
    }
}
