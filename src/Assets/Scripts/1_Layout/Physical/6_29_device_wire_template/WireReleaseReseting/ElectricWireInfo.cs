/*
 * Holds a connection flag on a component that other code can read or set through the IsConnected
 * property.
 */
using UnityEngine;
namespace WireTemplate
{
    public class ElectricWireInfo : MonoBehaviour
    {
        public bool isConnected;

        public bool IsConnected
        {
            get { return isConnected; }
            set { isConnected = value; }
        }
    }
}
