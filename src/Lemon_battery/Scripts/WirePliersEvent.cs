/*
 * Bends the wire mesh while it is dragged: blend shape 0 goes to 60 on drag start and back to 0 on
 * drag end.
 */
using UnityEngine;
using Template;
namespace Lemon_battery
{
    public class WirePliersEvent : MonoBehaviour
    {
        DragGameObject dragGame;
        SkinnedMeshRenderer wire;
        void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            wire = GetComponent<SkinnedMeshRenderer>();
            dragGame.onStartDrag.AddListener(SetValue);
            dragGame.onEndDrag.AddListener(ResetValue);
        }
        void SetValue()
        {
            wire.SetBlendShapeWeight(0, 60f);
        }
        void ResetValue()
        {
            wire.SetBlendShapeWeight(0, 0f);
        }
    }
}
