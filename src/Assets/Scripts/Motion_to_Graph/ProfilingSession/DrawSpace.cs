/*
 * Limits graph drawing to this object's box collider. Pressing on it sets DrawLine.isInRange and
 * reports the action. While dragging, a ray from the mouse through the FPS manager's main camera
 * clears isInRange as soon as it hits any other collider, and releasing the mouse clears it too.
 * The object named FpsBlock is found in Awake, hidden while this component is enabled and shown
 * again when it is disabled.
 */
using UnityEngine;

namespace Heateing_Curve
{
    public class DrawSpace : MonoBehaviour
    {
        private BoxCollider boxCollider;
        private GameObject fpsBlock;


        private void Awake()
        {
            fpsBlock = GameObject.Find("FpsBlock");
        }

        private void OnEnable()
        {
            fpsBlock.SetActive(false);
        }

        private void OnDisable()
        {
            if (fpsBlock)
            {
                fpsBlock.SetActive(true);
            }

        }

        private void Start()
        {
            boxCollider = GetComponent<BoxCollider>();
        }

        private void OnMouseDrag()
        {
            if (!DrawLine.instance.isInRange)
            {
                return;
            }
            // Once isInRange is cleared, the early return above skips this raycast until the next
            // press.
            if (Physics.Raycast(Template.FPSManager.instance.mainCamera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
            {
                print(hit.collider);
                if (hit.collider != boxCollider)
                {
                    DrawLine.instance.isInRange = false;
                }
            }
        }

        private void OnMouseDown()
        {
            print("ffffffffffffffff");
            DrawLine.instance.isInRange = true;
            Template.XAPISender.instance.SendLRSEvent("Draw on graph", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }


        private void OnMouseUp()
        {
            DrawLine.instance.isInRange = false;
        }
    }

}
