/*
 * Shows the shovel's load of dirt when it touches the collider named dirtName; ShovelEmpty checks
 * that load before emptying.
 */
using UnityEngine;

namespace Competitive
{
    public class Shovel : MonoBehaviour
    {
        public GameObject dirtGameObject;

        [SerializeField]
        private string dirtName;

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(dirtName))
            {
                dirtGameObject.SetActive(true);
            }
        }
    }
}
