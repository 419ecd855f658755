/*
 * Moves an object in fixed steps along X, Y or both, inside per-axis bounds, in world or
 * parent-relative space. Awake caches the starting position in the temp fields. MoveIncremnet and
 * MoveDecrement change those cached values, and SetPostion clamps all three axes and writes them
 * back. The cache is read only once, so a position set elsewhere is overwritten on the next step.
 */
using UnityEngine;
using Template;
namespace MovemnetObjects
{
    [System.Serializable]
    public class Values
    {
        public float minX;
        public float maxX;
        public float minY;
        public float maxY;
        public float minZ;
        public float maxZ;
    }
    public class MoveObject : MonoBehaviour
    {
        public bool fixedValues = true;
        public Vector3 moveValue;
        /// <summary>
        /// Amount added or subtracted per call; for example, from x 0.5 with step 0.001, one
        /// MoveIncremnet under MoveX gives 0.501 before clamping.
        /// </summary>
        public float incrementValue = 0.001f;
        public float speed = 1;
        public MoveType moveType;
        public enum MoveType
        {
            MoveX,
            MoveY,
            MoveAll,
        }
        public CoordinateType Coordinates;

        public enum CoordinateType
        {
            Local,
            Global
        }

        public Values values;

        public Vector3 vec;
        public float vXTemp;
        public float vYTemp;
        public float vZTemp;

        /// <summary>
        /// The cache must be taken in the same space that SetPostion writes to; changing
        /// Coordinates after Awake would mix world and local values.
        /// </summary>
        void Awake()
        {
            if (Coordinates == CoordinateType.Global)
            {
                vXTemp = transform.position.x;
                vYTemp = transform.position.y;
                vZTemp = transform.position.z;
            }
            else
            {
                vXTemp = transform.localPosition.x;
                vYTemp = transform.localPosition.y;
                vZTemp = transform.localPosition.z;
            }
        }
        public void MoveIncremnet()
        {
            switch (moveType)
            {
                case MoveType.MoveX:
                    vXTemp += incrementValue;
                    break;

                case MoveType.MoveY:
                    vYTemp += incrementValue;
                    break;
                // MoveAll steps X and Y together by the same amount; Z is never stepped by any
                // move type.
                case MoveType.MoveAll:
                    vXTemp += incrementValue;
                    vYTemp += incrementValue;
                    break;
            }
            SetPostion();

        }
        public void MoveDecrement()
        {
            switch (moveType)
            {
                case MoveType.MoveX:
                    vXTemp -= incrementValue;
                    break;

                case MoveType.MoveY:
                    vYTemp -= incrementValue;
                    break;
                case MoveType.MoveAll:
                    vXTemp -= incrementValue;
                    vYTemp -= incrementValue;
                    break;
            }
            SetPostion();
        }
        /// <summary>
        /// Clamping the cached values, not only the written position, keeps them from drifting past
        /// a bound, so a reverse step takes effect at once. With maxX 1, x 0.9995 and step 0.001, x
        /// becomes 1.0005, is clamped to 1, and one decrement then gives 0.999.
        /// </summary>
        void SetPostion()
        {
            if (Coordinates == CoordinateType.Global)
            {
                vXTemp = Mathf.Clamp(vXTemp, values.minX, values.maxX);
                vYTemp = Mathf.Clamp(vYTemp, values.minY, values.maxY);
                vZTemp = Mathf.Clamp(vZTemp, values.minZ, values.maxZ);
                transform.position = new Vector3(vXTemp, vYTemp, vZTemp);
            }
            else
            {
                vXTemp = Mathf.Clamp(vXTemp, values.minX, values.maxX);
                vYTemp = Mathf.Clamp(vYTemp, values.minY, values.maxY);
                vZTemp = Mathf.Clamp(vZTemp, values.minZ, values.maxZ);
                transform.localPosition = new Vector3(vXTemp, vYTemp, vZTemp);
            }
           
        }
    }
}
