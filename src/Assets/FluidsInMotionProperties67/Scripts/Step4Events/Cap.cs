using Liquid;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
namespace ChemicalEquation
{
    //when you click to cap open state
    public class Cap : MonoBehaviour
    {
        [SerializeField]
        LiquidContainer liquidContainer;
        /// <summary>
        /// IsOpen is only ever set to true here. Nothing in this class closes the container again.
        /// </summary>
        private void OnMouseDown()
        {
            liquidContainer.IsOpen = true;
        }
    }
}
