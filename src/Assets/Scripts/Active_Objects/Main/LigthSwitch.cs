/*
 * On click, shows lightGameObject and runs onClick; disabling its own collider makes the switch
 * work only once.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Competitive
{
    public class LigthSwitch : MonoBehaviour
    {
        public GameObject lightGameObject;
        public UnityEvent onClick;
        private void OnMouseDown()
        {
            lightGameObject.SetActive(true);
            this.GetComponent<Collider>().enabled = false;
            onClick.Invoke();
        }
    }
}
