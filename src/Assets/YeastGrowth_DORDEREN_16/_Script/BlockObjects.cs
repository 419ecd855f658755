/*
 * Switches off this object's DragGameObject in Start so it cannot be dragged until UnBlockObject
 * turns it back on; UnBlockObject needs Start to have run first.
 */
using UnityEngine;

namespace YeastGrowth_DORDEREN_16{
    public class BlockObjects : MonoBehaviour
    {
        private Template.DragGameObject dragGame;

        void Start()
        {
            dragGame = GetComponent<Template.DragGameObject>();
            dragGame.enabled = false;
        }

        public void UnBlockObject()
        {
            dragGame.enabled = true;
        }
    }
}
