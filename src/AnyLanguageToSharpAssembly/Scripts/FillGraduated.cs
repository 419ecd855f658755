/*
 * On trigger contact with an object whose name equals graduatedName, calls Fill with
 * fillMaterialName on that object's GraduatedRules component, but only while activeRule is set.
 */
using UnityEngine;

namespace Template
{
    public class FillGraduated : MonoBehaviour
    {
        public string fillMaterialName;
        public string graduatedName;
        public bool activeRule;
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == graduatedName)
            {
                GraduatedRules g = other.gameObject.GetComponent<GraduatedRules>();
                if (g)
                {
                    if (activeRule)
                    {
                        g.Fill(fillMaterialName);
                    }

                }
            }
        }
    }
}
