/*
 * Puts the label texture for the current language on the mesh: Ar uses texture2Ds[0] and En uses
 * texture2Ds[1], set as the material's _MainTex.
 */
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace Watch_collenchyma_cells
{
    public class ChangeLabelLanguage : MonoBehaviour
    {
        public MeshRenderer meshRenderer;
        public List<Texture2D> texture2Ds;

        void Start()
        {
            // This runs only once, in Start, so a later language change does not update the label,
            // and any other language index leaves the material as it is.
            if (SettingsManager.instance.LanguageIndex == (int)Language.Ar)
            {
                meshRenderer.material.SetTexture("_MainTex", texture2Ds[0]);

            }
            else if (SettingsManager.instance.LanguageIndex == (int)Language.En)
            {
                meshRenderer.material.SetTexture("_MainTex", texture2Ds[1]);
            }
        }

    }
}
