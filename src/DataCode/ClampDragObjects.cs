/*
 * Keeps this object's X and/or Y position inside the ranges in clampValues every frame, in local
 * or world space; Z is never clamped. A JSON copy of the starting ranges is taken in Awake, so
 * RestValues can bring them back after another component, such as ChangeClamp, replaces
 * clampValues.
 */
using UnityEngine;

namespace Template
{
    [RequireComponent(typeof(InputClamp))]
    public class ClampDragObjects : MonoBehaviour
    {

        public enum ClampType { X, Y, XY, }
        public ClampType clampType;

        /// <summary>
        /// Word means world space, clamping transform.position.
        /// </summary>
        public Space space = Space.Word;
        public enum Space { Local, Word }

        public ClampValues clampValues;
        private ClampValues tempClampValues;


        private void Awake()
        {
            // The JSON round trip makes an independent copy; plain assignment would share the
            // ClampValues object and follow later edits.
            tempClampValues = JsonUtility.FromJson<ClampValues>(JsonUtility.ToJson(clampValues));
        }

        /// <summary>
        /// A position set elsewhere outside the range is pulled back on this object's next Update.
        /// </summary>
        void Update()
        {
            switch (space)
            {
                case Space.Local:
                    // For example, with ClampType.X, minX -1, maxX 2 and local x 3, x becomes 2
                    // while y and z are kept.
                    switch (clampType)
                    {
                        case ClampType.X:
                            transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, clampValues.minX, clampValues.maxX), transform.localPosition.y, transform.localPosition.z);
                            break;
                        case ClampType.Y:
                            transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Clamp(transform.localPosition.y, clampValues.minY, clampValues.maxY), transform.localPosition.z);

                            break;
                        case ClampType.XY:
                            transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, clampValues.minX, clampValues.maxX), Mathf.Clamp(transform.localPosition.y, clampValues.minY, clampValues.maxY), transform.localPosition.z);
                            break;
                    }
                    break;
                case Space.Word:
                    switch (clampType)
                    {
                        case ClampType.X:
                            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValues.minX, clampValues.maxX), transform.position.y, transform.position.z);
                            break;
                        case ClampType.Y:
                            transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, clampValues.minY, clampValues.maxY), transform.position.z);

                            break;
                        case ClampType.XY:
                            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValues.minX, clampValues.maxX), Mathf.Clamp(transform.position.y, clampValues.minY, clampValues.maxY), transform.position.z);
                            break;
                    }
                    break;
            }
        }
        public void RestValues()
        {
            // Deserializes a fresh copy each time, so the saved ranges stay untouched and can be
            // restored again.
            clampValues = JsonUtility.FromJson<ClampValues>(JsonUtility.ToJson(tempClampValues));
        }


    }
}
