/*
 * Serialized array of ObjectName values; the enum has one member, Cube.
 */
using UnityEngine;

namespace Wood
{
    public class ObjectNames : MonoBehaviour
    {
        public enum ObjectName
        {
            Cube,
        }

        public ObjectName[] objectNames;
    }
}
