/*
 * Lets the mouse drag this object through Unity's OnMouseDown, OnMouseDrag and OnMouseUp
 * callbacks, using FPSManager.instance.mainCamera to map screen points to the world. Pressing
 * records how the object sits relative to the cursor, dragging keeps that relation, and releasing
 * ends the drag. With activeChangeLayer set, the object and its children switch to maskLayer while
 * held and back to defaultLayer after. EventsManager's step and reposition events also call
 * MouseUp, ending a drag without the layer reset or onEndDrag. Dragging stops while blockDrag,
 * blockDragWhenClamp or camera rotation is active.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    /// <summary>
    /// Rules:
    /// 1) The axis of the camera and the pivot of the object should be perpendicular to each other, like <br/> 
    ///     the object's z is toward the camera's so the axis of the camera should be z too with positive direction.<br/>
    /// 2) The y of the camera should be the higher than the object.
    /// </summary>

    public class DragGameObject : MonoBehaviour
    {

        public MoveType moveType = MoveType.MoveAll;
        /// <summary>
        /// Layer restored on release when activeChangeLayer is set.
        /// </summary>
        public int defaultLayer = 7;
        /// <summary>
        /// Layer applied while held when activeChangeLayer is set.
        /// </summary>
        public int maskLayer = 11;
        public bool IsDraging
        {
            get
            {
                return isDraging;
            }
            set
            {
                isDraging = value;
            }
        }
        public bool isDraging;

        public bool BlockDrag
        {
            get
            {
                return blockDrag;
            }
            set
            {
                blockDrag = value;
            }
        }
        public bool blockDrag;

        /// <summary>
        /// Checked only during dragging, so a press still starts a drag but the object does not
        /// move.
        /// </summary>
        [HideInInspector]
        public bool blockDragWhenClamp;

        /// <summary>
        /// Set on press and cleared by MouseUp; OnMouseDrag moves nothing while it is false.
        /// </summary>
        public bool PikedUp;

        #region Move type

        public MoveType MoveType
        {
            get
            {
                return moveType;
            }
            set
            {
                moveType = value;
            }
        }
        #endregion
        #region Variables
        [Header("Default Value speedDrag = 1f")]
        public float dragSpeed = 1f;

        public float MovementSpeed = 1f;

        /// <summary>
        /// Local Y forced on the object in MoveZ mode.
        /// </summary>
        public float defaultYInMoveZ;
        public Vector3 incrementOffset;

        [Header("Default Value Layers For Tools")]
        public bool activeChangeLayer;

        protected Vector3 mOffset;
        /// <summary>
        /// Screen depth of the object at press, reused so non-MoveZ drags stay at that distance
        /// from the camera.
        /// </summary>
        private float mZCoord;


        public UnityEvent onStartDrag;
        public UnityEvent onEndDrag;
        public UnityEvent onDragging;
        #endregion

        private void OnDestroy()
        {
            EventsManager.nextStep -= MouseUp;
            EventsManager.nextStepOrder1 -= MouseUp;
            EventsManager.repostionObjects -= MouseUp;
        }

        void Start()
        {
            EventsManager.nextStep += MouseUp;
            EventsManager.nextStepOrder1 += MouseUp;
            EventsManager.repostionObjects += MouseUp;
            // MoveZ uses this world Y as an intermediate height before defaultYInMoveZ replaces
            // the local Y.
            startPos = transform.position;
            clampRanges = GetComponent<ClampRanges>();
        }

        #region Mouse Drag Functions
        Vector3 dist;
        Vector3 startPos;
        float posX;
        float posZ;
        float posY;
        private ClampRanges clampRanges;
        Vector3 newMouseMovement;

        void OnMouseDown()
        {
            // A blocked press leaves PikedUp false, so the whole drag is ignored.
            if (blockDrag)
                return;

            ChangeLayer(gameObject, maskLayer);
            PikedUp = true;

            if (moveType != MoveType.MoveZ)
            {
                //From the object to screenPoint .z ; it mean the camera.
                mZCoord = FPSManager.instance.mainCamera.WorldToScreenPoint(gameObject.transform.position).z;
                // Adding this offset in OnMouseDrag keeps the grab point under the cursor instead
                // of snapping the pivot to it.
                mOffset = gameObject.transform.position - GetMouseAsWorldPoint() + incrementOffset;
            }
            else
            {
                dist = FPSManager.instance.mainCamera.WorldToScreenPoint(transform.position);

                posX = Input.mousePosition.x - dist.x;
                posY = Input.mousePosition.y - dist.y;
                // Input.mousePosition.z is 0, so posZ is minus the object's screen depth, and
                // GetMouseAsWorldPoint later subtracts it to get back to that depth. For example,
                // a press 10 px right of the object's screen point gives posX 10, so the object
                // then trails the cursor by 10 px.
                posZ = Input.mousePosition.z - dist.z;
            }
            isDraging = true;

            onStartDrag.Invoke();
        }      

        public void OnMouseUp()
        {
            ChangeLayer(gameObject, defaultLayer);
            MouseUp();                      
            onEndDrag.Invoke();

        }
        private void MouseUp()
        {
            PikedUp = false;       
            if (clampRanges)
            {
                clampRanges.activeDown = false;
            }
            isDraging = false;
        }

        protected Vector3 GetMouseAsWorldPoint()
        {
            Vector3 mousePoint = new Vector3(0, 0, 0);
            switch (moveType)
            {
                case MoveType.MoveX:
                    // Screen Y stays 0, so only horizontal mouse motion changes the result; the
                    // offset taken at press absorbs the fixed Y.
                    mousePoint = new Vector3(Input.mousePosition.x, mousePoint.y, mousePoint.z);
                    break;
                case MoveType.MoveY:
                    mousePoint = new Vector3(mousePoint.x, Input.mousePosition.y, mousePoint.z);
                    break;
                case MoveType.MoveZ:
                    float nZx = Input.mousePosition.x - posX;

                    float nZy = Input.mousePosition.y - posY;

                    float nZz = Input.mousePosition.z - posZ;
                    mousePoint = new Vector3(nZx, nZy, nZz);


                    break;
                case MoveType.MoveAll:
                    mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, mousePoint.z);
                    break;
                default:
                    mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, mousePoint.z);
                    break;
            }
            if (moveType != MoveType.MoveZ)
            {
                mousePoint.z = mZCoord;// z coords of Game World Object
            }


            return FPSManager.instance.mainCamera.ScreenToWorldPoint(mousePoint);
        }
        void OnMouseDrag()
        {
            if (!PikedUp)
                return;
            if (blockDrag)
                return;

            if (blockDragWhenClamp)
                return;

            // Returning here keeps the object still while the camera is being rotated.
            if (FPSManager.instance.cameraMove.isRotateCamera)
            {
                return;
            }
            if (moveType != MoveType.MoveZ)
            {
                transform.position = Vector3.Lerp(transform.position, GetMouseAsWorldPoint() + mOffset, dragSpeed);

            }
            else
            {
                // Only world X and Z follow the cursor.
                transform.position = new Vector3(GetMouseAsWorldPoint().x, startPos.y, GetMouseAsWorldPoint().z);

                transform.localPosition = new Vector3(transform.localPosition.x, defaultYInMoveZ, transform.localPosition.z);

            }


            onDragging.Invoke();
        }

        public void SetBlockDrag(bool value)
        {
            blockDrag = value;
        }
        #endregion

        #region Layers
        // Changes the layer of the object and all of its children.
        public void ChangeLayer(GameObject obj, int layer)
        {
            if (!activeChangeLayer)
                return;
            obj.layer = layer;

            foreach (Transform child in obj.transform)
            {
                child.gameObject.layer = layer;
                if (child.childCount > 0)
                {
                    ChangeLayer(child.gameObject, layer);
                }
            }
        }
        #endregion
    }
}
