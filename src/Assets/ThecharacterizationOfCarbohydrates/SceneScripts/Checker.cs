/*
 * Simple paper flag that ExperimentManager.EmptyPippetts counts and then resets to false.
 */
using UnityEngine;
namespace ThecharacterizationOfCarbohydrates{
    public class Checker : MonoBehaviour
{
    bool isColoring=false;

        public bool IsColoring { get { return isColoring; } set { isColoring = value; } }
    }
}
