/*
 * Flashes every MeshRenderer under this object by toggling its material alpha, then restores the
 * colors recorded at Awake. Hint starts the Flicker coroutine. SetColorAll and ResetColor share
 * the mesh and initColor arrays, which line up index for index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    public class HitTool : MonoBehaviour
    {
        private MeshRenderer[] mesh;
        public Color[] initColor;
        private void Awake()
        {
            Init();
        }
        private void OnEnable()
        {

        }
        void Init()
        {
            mesh = GetComponentsInChildren<MeshRenderer>();
            initColor = new Color[mesh.Length];
            for (int i = 0; i < mesh.Length; i++)
            {
                // Colors are cached once, so ResetColor overwrites any color change made after
                // Awake.
                initColor[i] = mesh[i].material.color;
            }
        }

       public void Hint()
        {
            StartCoroutine(Flicker());
        }

        /// <summary>
        /// Runs three dim/bright cycles with six waits of 0.1 s each, so a hint lasts about 0.6 s
        /// before the reset. Calling Hint again in the meantime runs a second coroutine alongside
        /// the first.
        /// </summary>
        IEnumerator Flicker()
        {
            SetColorAll(0.1f);
            yield return new WaitForSeconds(0.1f);
            SetColorAll(1);
            yield return new WaitForSeconds(0.1f);
            SetColorAll(0.1f);
            yield return new WaitForSeconds(0.1f);
            SetColorAll(1);
            yield return new WaitForSeconds(0.1f);
            SetColorAll(0.1f);
            yield return new WaitForSeconds(0.1f);
            SetColorAll(1);
            yield return new WaitForSeconds(0.1f);
            ResetColor();
        }
        void SetColorAll(float a)
        {
            foreach (MeshRenderer item in mesh)
            {
                // Keeps the current RGB and replaces only the alpha.
                item.material.color = new Color(item.material.color.r, item.material.color.g, item.material.color.b, a);
            }
        }
        void ResetColor()
        {
            for (int i = 0; i < mesh.Length; i++)
            {
                mesh[i].material.color = initColor[i];
            }
        }
    }
}
