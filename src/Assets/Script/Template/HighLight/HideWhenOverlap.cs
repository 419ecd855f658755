/*
 * Replaces every material on the renderers of this object and its children with the ghost material
 * loaded from Resources while a trigger overlap lasts, and puts back the arrays saved by
 * FillMaterial when it ends. The arrays are first saved in Start. With refreshWhenTrigger on, the
 * first Active after each InAcive saves them again, so material changes made in between survive.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Template
{
    public class HideWhenOverlap : MonoBehaviour
    {
        private Renderer[] r;
        private float[] initAlpha;
        public Material m;


        private List<Material[]> materials;

        int length;

        public bool refreshWhenTrigger;
        bool isNewMaterial;
        void Awake()
        {
            r = GetComponentsInChildren<Renderer>();

            m = Resources.Load("Material/Gost", typeof(Material)) as Material;
        }
        void Start()
        {
            length = r.Length;

            FillMaterial();
        }

        private void OnTriggerEnter(Collider other)
        {
            Active();

        }
        /// <summary>
        /// Any collider leaving restores the materials, even if another still overlaps, since
        /// overlaps are not counted.
        /// </summary>
        private void OnTriggerExit(Collider other)
        {
            InAcive();

        }
        public void Active()
        {
            if (refreshWhenTrigger)
            {
                if (!isNewMaterial)
                {
                    isNewMaterial = true;
                    FillMaterial();
                }
            }

            foreach (var item in r)
            {
                // Builds a fresh array of the same length, so every material slot shows the ghost
                // material.
                item.materials = Enumerable.Repeat(m, item.materials.Length).ToArray();
            }

        }
        public void InAcive()
        {

            for (int i = 0; i < length; i++)
            {
                r[i].materials = materials[i];
            }

            isNewMaterial = false;
        }
        public void FillMaterial()
        {

            materials = new List<Material[]>();

            for (int i = 0; i < length; i++)
            {
                materials.Add(r[i].materials);
            }
        }


        [ContextMenu("Test Active ")]
        public void TestActive()
        {
            Active();
        }
        [ContextMenu("Test InAcive")]
        public void TestInActive()
        {
            InAcive();
        }
    }
}
