/*
 * Keeps a dragged object inside vertical limits that depend on which horizontal zone it is over.
 * While the mouse holds the object, Update clamps its y every frame. Each drag notification from
 * the sibling DragGameObject calls SetCurrentYHight, which finds the first entry of clampValues
 * whose two edge transforms, looked up in ClampRangesManager by index, enclose the object's x, and
 * makes that zone's limits pending. Update adopts pending limits once the object is above the
 * pending floor; until then the object's x is held relative to where it entered the zone. Mouse
 * down and up restore the defaults.
 */
using UnityEngine;

namespace Template
{
    public class ClampRanges : MonoBehaviour
    {
        /// <summary>
        /// True only between OnMouseDown and OnMouseUp; Update and Clamp do nothing while it is
        /// false.
        /// </summary>
        public bool activeDown ;
        
        public bool Active
        {
            get { return activeDown; }
            set
            {
                activeDown = value;
            }
        } 
        public Space space;

        /// <summary>
        /// Default y limits, used outside every zone and restored by ResetValues or when the object
        /// leaves a zone.
        /// </summary>
        public float yHightMin ;
        public float yHightMax ;
        

        /// <summary>
        /// Margin below a zone's floor before sideways movement is held: with a floor of 1.5 and a
        /// margin of 0.01, y = 1.495 is not held but y = 1.48 is.
        /// </summary>
        [Header("when block drag start")]
        public float minsInBlock = 0.01f;

        public ClampHightValues[] clampValues;

        private DragGameObject dragGame;
        /// <summary>
        /// Pending limits chosen by SetCurrentYHight; Update copies them into currentYHightMin and
        /// currentYHightMax, which are the limits actually applied.
        /// </summary>
        private float yHightMinTemp;
        private float yHightMaxTemp;

        private float currentYHightMin;
        private float currentYHightMax;

        /// <summary>
        /// Index into ClampRangesManager.XRangeValues of the zone entered, kept from the first zone
        /// matched until it is reset to -1.
        /// </summary>
        int currentClampRange;

        /// <summary>
        /// Used as the open side of the x clamp, so movement away from the zone is effectively
        /// unlimited.
        /// </summary>
        private float xMax = 100;
        private float xMin = -100;
        private float max;
        private float min;

        private float disX1;
        private float disX2;

        /// <summary>
        /// World x captured once per zone visit, guarded by isTakeValue, and used as the fixed side
        /// of the x clamp.
        /// </summary>
        private float x;

        private bool isClampX;
        private bool isTakeValue;

        public float speedMove = 0.05f;
        void Awake()
        {
            dragGame = GetComponent<DragGameObject>();
        }
        void Start()
        {
            dragGame.onDragging.AddListener(Clamp);
            isClampX = false;

            SetCurrentYHight();
        }
        void OnMouseDown()
        {
            Active = true;
            ResetValues();
          
           
        }
        void OnMouseUp()
        {
            Active = false;

            ResetValues();
        }
        // Update is called once per frame
        void Update()
        {
            if (Active)
            {
                switch (space)
                {
                    case Space.World:

                        // A raised floor takes effect only after the object is lifted above it.
                        // With the default floor 0 and a zone floor 1.5, an object at y = 1 keeps
                        // floor 0 and stays held sideways until it passes 1.5.
                        if (transform.position.y > yHightMinTemp)
                        {
                            currentYHightMin = yHightMinTemp;
                            currentYHightMax = yHightMaxTemp;
                            isClampX = false;
                        }

                        // When held, the clamp is open toward whichever side of both edges the
                        // entry x lies on and stops at x otherwise. Edges at 2 and 4 with x = 1
                        // give Clamp(x, -100, 1); x = 3, between them, gives Clamp(x, 3, 3).
                        transform.position = new Vector3(
                             isClampX ? Mathf.Clamp(transform.position.x, x < ClampRangesManager.instance.XRangeValues[currentClampRange].xRangsMin.position.x &&
                                                      x < ClampRangesManager.instance.XRangeValues[currentClampRange].xRangsMax.position.x ? xMin : x,
                                                      x > ClampRangesManager.instance.XRangeValues[currentClampRange].xRangsMin.position.x &&
                                                      x > ClampRangesManager.instance.XRangeValues[currentClampRange].xRangsMax.position.x ? xMax : x)
                                         : transform.position.x,

                                  Mathf.Clamp(transform.position.y, currentYHightMin, currentYHightMax),
                                  transform.position.z);
                        break;
                    case Space.Self:


                        if (transform.localPosition.y > yHightMinTemp)
                        {
                            currentYHightMin = yHightMinTemp;
                            currentYHightMax = yHightMaxTemp;
                            isClampX = false;

                        }

                        // Here the x limits reduce to -100 and 100 for any captured x in that
                        // range; only an x beyond one of them replaces the other bound.
                        transform.localPosition = new Vector3(
                                      isClampX ? Mathf.Clamp(transform.localPosition.x,
                                                      x > xMax ? x:xMin,
                                                          x < xMin ? x : xMax)
                                                      : transform.localPosition.x,

                                       Mathf.Clamp(transform.localPosition.y, currentYHightMin, currentYHightMax),
                                       transform.localPosition.z);

                        break;

                    default:
                        break;
                }


            }
        }
        public void Clamp()
        {

            if (Active)
            {
                SetCurrentYHight();

            }



        }

        public void SetCurrentYHight()
        {
            switch (space)
            {
                case Space.World:
                    for (int i = 0; i < clampValues.Length; i++)
                    {
                        // The two edge transforms may be placed in either order; an x strictly
                        // between them in either direction matches.
                        if ((transform.position.x < ClampRangesManager.instance.XRangeValues[clampValues[i].indexRange].xRangsMin.position.x &&
                             transform.position.x > ClampRangesManager.instance.XRangeValues[clampValues[i].indexRange].xRangsMax.position.x)
                             ||
                            (transform.position.x > ClampRangesManager.instance.XRangeValues[clampValues[i].indexRange].xRangsMin.position.x &&
                             transform.position.x < ClampRangesManager.instance.XRangeValues[clampValues[i].indexRange].xRangsMax.position.x))
                        {


                            // At any listed instruction step the zone is ignored and the method
                            // returns early, so nothing below runs, the exit check included.
                            if (clampValues[i].isStopWithIndex)
                            {
                                foreach (var item in clampValues[i].stepIndex)
                                {
                                    if (ListInstructionsManager.instance.currentIndex == item)
                                        return;
                                }
                            }


                            if (!isTakeValue)
                            {
                                dragGame.blockDrag = true;
                                x = transform.position.x;
                                dragGame.blockDrag = false;

                                isTakeValue = true;
                            }


                            // Held sideways only when the object is more than minsInBlock below
                            // this zone's floor.
                            if (transform.position.y < clampValues[i].yHightMin - minsInBlock)
                            {
                                isClampX = true;
                            }
                            // Only the first zone entered is recorded; later matches keep it until
                            // a reset.
                            if (currentClampRange == -1)
                                currentClampRange = clampValues[i].indexRange;

                            SetYHightDeafault(clampValues[i].yHightMin, clampValues[i].yHightMax);

                            return;




                        }
                    }
                    break;
                case Space.Self:
                    for (int i = 0; i < clampValues.Length; i++)
                    {
                        if ((transform.localPosition.x < ClampRangesManager.instance.XRangeValues[clampValues[i].indexRange].xRangsMin.localPosition.x &&
                             transform.localPosition.x > ClampRangesManager.instance.XRangeValues[clampValues[i].indexRange].xRangsMax.localPosition.x)
                             ||
                            (transform.localPosition.x > ClampRangesManager.instance.XRangeValues[clampValues[i].indexRange].xRangsMin.localPosition.x &&
                              transform.localPosition.x < ClampRangesManager.instance.XRangeValues[clampValues[i].indexRange].xRangsMax.localPosition.x))
                        {

                            if (clampValues[i].isStopWithIndex)
                            {
                                foreach (var item in clampValues[i].stepIndex)
                                {
                                    if (ListInstructionsManager.instance.currentIndex == item)
                                        return;
                                }
                            }





                            if (!isTakeValue)
                            {
                                dragGame.blockDragWhenClamp = true;
                                x = transform.position.x;
                                dragGame.blockDragWhenClamp = false;

                                isTakeValue = true;
                            }



                            if (transform.localPosition.y < clampValues[i].yHightMin - minsInBlock)
                            {
                                isClampX = true;
                            }

                            if (currentClampRange == -1)
                                currentClampRange = clampValues[i].indexRange;

                            SetYHightDeafault(clampValues[i].yHightMin, clampValues[i].yHightMax);
                            return;
                        }
                    }


                    break;
                default:
                    break;
            }




            // Reached only when no zone matched. The recorded zone is cleared and the default
            // limits made pending once the world x is at or above the min edge's x with the entry
            // x above it, or at or below the max edge's x with the entry x below it.
            if (currentClampRange != -1 && ClampRangesManager.instance != null)
            {
                if (((x > ClampRangesManager.instance.XRangeValues[currentClampRange].xRangsMin.position.x &&
                       transform.position.x >= ClampRangesManager.instance.XRangeValues[currentClampRange].xRangsMin.position.x)


                       ||

                      (x < ClampRangesManager.instance.XRangeValues[currentClampRange].xRangsMax.position.x &&
                       transform.position.x <= ClampRangesManager.instance.XRangeValues[currentClampRange].xRangsMax.position.x)))

                {

                    print(isClampX);
                    isTakeValue = false;
                    isClampX = false;
                    currentClampRange = -1;

                    SetYHightDeafault(yHightMin, yHightMax);
                }

            }
        }
        private void SetYHightDeafault(float min, float max)
        {

            yHightMinTemp = min;
            yHightMaxTemp = max;
        }
        /// <summary>
        /// Restores the default limits, both pending and applied, and forgets the zone, so each
        /// press starts with no sideways hold.
        /// </summary>
        public void ResetValues()
        {

            yHightMinTemp = yHightMin;
            yHightMaxTemp = yHightMax;
            currentYHightMin = yHightMinTemp;
            currentYHightMax = yHightMaxTemp;
            isTakeValue = false;
            isClampX = false;
            currentClampRange = -1;
        }
    }
}
