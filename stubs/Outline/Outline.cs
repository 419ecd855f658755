// Stand-in for the cakeslice Outline asset (cakeslice.Outline): marks its object's renderer for the outline
// effect. Nothing is drawn: it keeps whether the outline is erased.
using UnityEngine;

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
        /// <summary>True hides the outline around the renderer.</summary>
        public bool eraseRenderer;
    }
}
