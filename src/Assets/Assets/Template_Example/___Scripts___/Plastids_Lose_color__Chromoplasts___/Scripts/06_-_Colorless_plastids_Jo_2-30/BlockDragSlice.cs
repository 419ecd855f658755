/*
 * Toggles blockDrag on the DragGameObject of the same object; the reference is fetched in Start,
 * so either method must run after Start.
 */
using UnityEngine;
using Template;
namespace Colorless_plastids_Jo_230_FENSAVAN
{
    public class BlockDragSlice : MonoBehaviour
    {
        private DragGameObject dragGame;
        private void Start()
        {
            dragGame = GetComponent<DragGameObject>();
        }
        public void BlockDrag()
        {
            dragGame.blockDrag = true;
        }
        public void UnBlockDrag()
        {
            dragGame.blockDrag = false;
        }
    }
}
