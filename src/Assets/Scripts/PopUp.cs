/*
 * Stores the panel's scale set in the editor during Awake, then tweens the panel to that scale
 * over one second with DOTween each time this object is enabled.
 */
using UnityEngine;
using DG.Tweening;
namespace Refraction
{
    public class PopUp : MonoBehaviour
    {
        [SerializeField] Transform panel;
        Vector3 size;

        void Awake()
        {
            size = panel.localScale;
        }

        void Start()
        {
            
        }
        private void OnEnable()
        {
            panel.DOScale(size, 1);
        }
        private void OnDisable()
        {
        }
    }
}
