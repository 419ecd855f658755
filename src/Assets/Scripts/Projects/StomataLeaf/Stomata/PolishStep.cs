/*
 * Runs the polishing step: a trigger hit from the object named objectName locks the brush and
 * plays its mix animation, and the animation's callback GoNext restores the brush, shows the next
 * paint mark, reports the step and hands dragging over to the tong.
 */
using UnityEngine;

namespace StomataLeaf {
    public class PolishStep : MonoBehaviour {
        [SerializeField]
        string objectName;
        [SerializeField]
        private GameObject brush;
        [SerializeField]
        private GameObject tong;
        [SerializeField]
        GameObject[] brushDraw;

        StepData stepData;
        int index;
        void Awake()
        {
            stepData = GetComponent<StepData>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == objectName)
            {
                // The brush is locked in place for the animation; GoNext brings back reposition
                // and rotation but leaves its collider disabled.
                brush.GetComponent<Template.RepostionObject>().enabled = false;
                brush.GetComponent<Template.RotateWhenDrag>().enabled = false;
                brush.GetComponent<Collider>().enabled = false;
                brush.GetComponent<Template.DragGameObject>().blockDrag = true;
                EvvitiaTemplate.CameraLenseManagerV1.instance.CameraLenseMovement(0);
                brush.GetComponent<Template.SpatulaMixAnmation>().PlayMixAnimation(GoNext);
            }
        }

        void GoNext()
        {
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.RepostionTools();
            }
            brush.GetComponent<Template.RepostionObject>().enabled = true;
            brush.GetComponent<Template.RotateWhenDrag>().enabled = true;
            // index counts polish passes, each showing the next brushDraw object, so brushDraw
            // needs an entry for every pass.
            brushDraw[index].SetActive(true);
            index++;
            if (index > brushDraw.Length)
                return;
            Template.MessageRobot.instance.ShowTextMessageWith(Constants.AlertLetPolishDry, false, 4f);
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType,
                stepData.stepIndex);
            EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
            brush.GetComponent<Template.BlockDragObjects>().BlockDarg();
            tong.GetComponent<Template.BlockDragObjects>().UnBlockDarg();
        }
    }
}
