/*
 * Serializable array wrappers that let the Unity inspector store text-mesh and float columns.
 */
using UnityEngine;
using TMPro;
namespace Heateing_Curve
{
    [System.Serializable]
    public class ColumnTexts
    {
        public TextMeshPro[] col;

    }
    [System.Serializable]
    public class ColumnValues
    {
        public float[] col;

    }
}
