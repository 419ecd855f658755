/*
 * Copies this component's color into the ColoringElemnet on the same GameObject, then calls that
 * component's Coloring.
 */
using UnityEngine;

namespace ThecharacterizationOfCarbohydrates
{
    public class ChangeColorMultiTime : MonoBehaviour
    {
        public Color color;

        public void ChangeColor()
        {
            GetComponent<Template.ColoringElemnet>().color = color;
            GetComponent<Template.ColoringElemnet>().Coloring();
        }
    }
}
