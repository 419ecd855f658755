using UnityEngine;

namespace Inertia
{
    // Which of the four masses have been tried on the cart.
    public class Counter : MonoBehaviour
    {
        public bool[] counter = new bool[4];
    }
}
