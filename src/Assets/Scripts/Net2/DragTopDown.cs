/*
 * Drags the object with the mouse across a horizontal plane at its starting height, and can send
 * it back to its start on release. OnMouseDown stores the offset between the mouse and the
 * object's screen position, and OnMouseDrag applies it only while canMoving is true, a flag other
 * components clear to lock the object.
 */
using UnityEngine;
using Template;

namespace Net2 {
    public class DragTopDown : MonoBehaviour
    {
        Vector3 dist;
        Vector3 startPos;
        float posX, posZ,posY;

        public float diffValue = 0.5f;

        public bool canReset;
        public bool canMoving = true;


        void Start()
        {
            startPos = transform.position;
        }

        private void OnMouseDown()
        {
            // Input.mousePosition.z is always 0, so posZ becomes minus the object's depth and the
            // drag below restores that depth. Example: a press at (400, 300) over an object drawn
            // at (380, 310) stores (20, -10), so moving the mouse to (500, 300) places the object
            // under (480, 310).
            dist = ActiveCamera().WorldToScreenPoint(transform.position);
            posX = Input.mousePosition.x - dist.x;
            posY = Input.mousePosition.y - dist.y;
            posZ = Input.mousePosition.z - dist.z;
        }

        private void OnMouseDrag()
        {
            if (!canMoving)
            {
                return;
            }

            float disX = Input.mousePosition.x - posX;
            float disY = Input.mousePosition.y - posY;
            float disZ = Input.mousePosition.z - posZ;

            Vector3 mousePos = new Vector3(disX, disY, disZ);

            Vector3 worldPos = ActiveCamera().ScreenToWorldPoint(mousePos);

            // Only x and z follow the mouse; y stays at the start height.
            transform.position = new Vector3(worldPos.x, startPos.y, worldPos.z);
        }

        private void OnMouseUp()
        {
            // Returns home when canReset is set and there is either no FixObject or one that is
            // not fixed.
            if (canReset)
            {
                if(GetComponent<FixObject>()){
                    if(!GetComponent<FixObject>().isFixed){
                    
                        Reset();
                    }
                }
                
                else{
                    Reset();

                }
            }
        }

        public void Reset()
        {
            transform.position = startPos;
            if(GetComponent<FixObject>()){
                GetComponent<FixObject>().isFixed = false ;
            }
        }

        Camera ActiveCamera()
        {
            Camera temp = null;
            // Keeps the last camera in Camera.allCameras whose object is active in the hierarchy,
            // and returns null when there is none.
            foreach (var item in Camera.allCameras)
            {
                if (item.gameObject.activeInHierarchy)
                {
                    temp = item;
                }
            }
            return temp;
        }

        bool InRange(float x, float y, float diff)
        {
            if (Mathf.Abs(x - y) <= diff)
            {
                return true;
            }
            return false;
        }

    }
}
