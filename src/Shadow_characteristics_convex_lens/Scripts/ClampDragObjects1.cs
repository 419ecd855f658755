/*
 * Keeps a dragged object inside X and/or Y bounds while its DragGameObject reports a drag in
 * progress. During a drag, each Update reads the position in world or local space and refreshes
 * the bounds from the optional limit transforms. It then clamps only the axes chosen by clampType
 * and writes the position back in the same space, leaving Z as it was. ClampValues holds the
 * bounds, which come from the Inspector or are overwritten from the limit objects.
 */
using Template;
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
    [System.Serializable]
    public class ClampValues
    {
        public float minX;
        public float maxX;
        public float minY;
        public float maxY;
    }
    public class ClampDragObjects1 : MonoBehaviour
    {
        public enum ClampType
        {
            X, Y, XY
        }

        public ClampType clampType;

        public enum CoordinateType
        {
            Local,
            Global
        }

        public CoordinateType coordinateType;

        public ClampValues clampValues;

        [Tooltip("When limiting an object between 2 others, do not use Limits on the middle one.")]
        public bool UseObjectAsLimit;

        /// <summary>
        /// Gap kept from each limit object. It is added to ObjectLimitMin's coordinate and
        /// subtracted from ObjectLimitMax's. Example: a min object at x=2, a max object at x=10 and
        /// SafeDistance 1 give an allowed range of 3 to 9.
        /// </summary>
        public float SafeDistance;
        public Transform ObjectLimitMin;


        public enum ObjectLimitType
        {
            min,
            max,
        }

        public Transform ObjectLimitMax;

        public Template.DragGameObject DragScript;

        private void Start()
        {
            // Falls back to a DragGameObject on the same object when none is assigned in the
            // Inspector.
            if (DragScript == null)
                DragScript = GetComponent<Template.DragGameObject>();
        }

        void Update()
        {
            if (DragScript.isDraging)
            {
                float tmpX;
                float tmpY;
                float tmpZ;
                if (coordinateType == CoordinateType.Global)
                {
                    tmpX = transform.position.x;
                    tmpY = transform.position.y;
                    tmpZ = transform.position.z;
                }
                else
                {
                    tmpX = transform.localPosition.x;
                    tmpY = transform.localPosition.y;
                    tmpZ = transform.localPosition.z;
                }

                // The limits are refreshed right before clamping, so limit objects that have moved
                // take effect in the same frame.
                UpdateClampLimits();

                switch (clampType)
                {
                    case ClampType.X:
                        // Mathf.Clamp returns the minimum for values below it and the maximum for
                        // values above it. Example: tmpX 12 with a range of 3 to 9 becomes 9.
                        tmpX = Mathf.Clamp(tmpX, clampValues.minX, clampValues.maxX);
                        break;
                    case ClampType.Y:
                        tmpY = Mathf.Clamp(tmpY, clampValues.minY, clampValues.maxY);
                        break;
                    case ClampType.XY:
                        tmpX = Mathf.Clamp(tmpX, clampValues.minX, clampValues.maxX);
                        tmpY = Mathf.Clamp(tmpY, clampValues.minY, clampValues.maxY);
                        break;
                }

                Vector3 tmp = new Vector3(tmpX, tmpY, tmpZ);

                if (coordinateType == CoordinateType.Global)
                {
                    transform.position = tmp;
                }
                else
                {
                    transform.localPosition = tmp;
                }
            }
        }

        void UpdateClampLimits()
        {
            // Without UseObjectAsLimit, the Inspector values in clampValues stay as set. A missing
            // limit transform also leaves its side of the range unchanged.
            if (UseObjectAsLimit)
            {
                if (ObjectLimitMin)
                {
                    // Only the axes that clampType will clamp are refreshed. The limit's
                    // coordinate is read in the same space as this object's position, so both
                    // compare like with like.
                    if (clampType == ClampType.X || clampType == ClampType.XY)
                        clampValues.minX = (coordinateType == CoordinateType.Local)
                            ? ObjectLimitMin.localPosition.x + SafeDistance
                            : ObjectLimitMin.position.x + SafeDistance;
                    if (clampType == ClampType.Y || clampType == ClampType.XY)
                        clampValues.minY = (coordinateType == CoordinateType.Local)
                            ? ObjectLimitMin.localPosition.y + SafeDistance
                            : ObjectLimitMin.position.y + SafeDistance;
                }

                if (ObjectLimitMax)
                {
                    if (clampType == ClampType.X || clampType == ClampType.XY)
                        clampValues.maxX = (coordinateType == CoordinateType.Local)
                            ? ObjectLimitMax.localPosition.x - SafeDistance
                            : ObjectLimitMax.position.x - SafeDistance;
                    if (clampType == ClampType.Y || clampType == ClampType.XY)
                        clampValues.maxY = (coordinateType == CoordinateType.Local)
                            ? ObjectLimitMax.localPosition.y - SafeDistance
                            : ObjectLimitMax.position.y - SafeDistance;
                }
            }
        }
    }
}
