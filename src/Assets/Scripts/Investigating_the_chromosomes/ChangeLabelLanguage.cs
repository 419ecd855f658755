/*
 * At start, applies the first texture to the label's material when
 * SettingsManager.instance.LanguageIndex is 0 and the second texture for any other index, so
 * texture2Ds needs at least two entries.
 */
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace investigating_the_chromosomes
{
    public class ChangeLabelLanguage : MonoBehaviour
    {
       public MeshRenderer meshRenderer;

        public List<Texture2D> texture2Ds;

        // Start is called before the first frame update
        void Start()
        {
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                meshRenderer.material.SetTexture("_MainTex", texture2Ds[0]);
            }
            else
            {
                 meshRenderer.material.SetTexture("_MainTex", texture2Ds[1]);

            }
        }
    }
}
