/*
 * Sets the label texture at start from the language setting, using the first texture for index 0
 * and the second for index 1 and leaving other indices unchanged.
 */
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace OldRicketyTruck
{
    public class ChangeLabelLanguage : MonoBehaviour
    {
        public MeshRenderer meshRenderer;
        public List<Texture2D> texture2Ds;
        void Start()
        {
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                meshRenderer.material.SetTexture("_MainTex", texture2Ds[0]);
            }
            else if (SettingsManager.instance.LanguageIndex == 1)
            {
                meshRenderer.material.SetTexture("_MainTex", texture2Ds[1]);
            }
        }
    }
}
