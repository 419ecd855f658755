/*
 * Unity component that attaches one public, Inspector-editable float, cuurentTemp, to its game
 * object.
 */
using UnityEngine;

namespace Template
{
    public class ObjectTemperature : MonoBehaviour
    {
        public float cuurentTemp;
    }

}
