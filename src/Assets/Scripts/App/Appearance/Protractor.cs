/*
 * Caches Drag and its starting position in Start. While inside a collider whose name contains its
 * name field, it marks itself showable. ResetPosition tweens it back to the start position over
 * 0.4 seconds.
 */
using DG.Tweening;
using UnityEngine;

namespace Refraction {
    public class Protractor : MonoBehaviour {
        public Camera protractorCamera;
        /// <summary>
        /// Hides the inherited Component.name inside this class.
        /// </summary>
        public string name;
        Drag drag;
        Vector3 startPos;
        bool canShowProtector;

        #region Initilaziton
        void Start() {
            drag = GetComponent<Drag>();
            startPos = transform.position;
        }
        #endregion

        #region OnTrigger
        private void OnMouseUp() {
        }

        private void OnTriggerEnter(Collider other) {
            if (other.name.Contains(name)) {
                canShowProtector = true;
            }
        }

        private void OnTriggerExit(Collider other) {
            // Leaving the matching collider clears the flag that entering set.
            if (other.name.Contains(name)) {
                canShowProtector = false;
            }
        }

        #endregion

        public void ResetPosition() {
            transform.DOMove(startPos, 0.4f);
        }
    }
}
