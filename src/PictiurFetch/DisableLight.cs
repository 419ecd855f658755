/*
 * Toggles the scene's baked lighting between its original lightmaps and black ones. Start
 * snapshots the lightmaps, Load flips dark mode and hides the light tool while dark, and
 * ChangeLight rebuilds LightmapSettings.lightmaps from the snapshot or from black textures.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class DisableLight : MonoBehaviour
    {
        public GameObject lightTool;
        private LightmapData[] currentLightMapArray;
        private LightmapData[] lightMapArray;
        private bool isDark;
        private bool isDone;
        public UnityEvent done;

        void Start()
        {
            // Start must run before Load or ChangeLight, which both read these arrays.
            lightMapArray = LightmapSettings.lightmaps;

            currentLightMapArray = new LightmapData[lightMapArray.Length];

            for (int i = 0; i < lightMapArray.Length; i++)
            {
                currentLightMapArray[i] = lightMapArray[i];
            }
        }
        void OnDestroy()
        {
            // Lightmaps are global, so a dark scene is restored when this object is destroyed.
            if (isDark)
            {
                isDark = !isDark;
                ChangeLight();
            }
        }
        public void Load()
        {
            // done fires only the first time the scene goes dark, because isDone is never cleared.
            isDark = !isDark;
            lightTool.SetActive(!isDark);
            if (isDark)
            {
                if (!isDone)
                {
                    isDone = true;
                    done.Invoke();

                }
            }
            ChangeLight();
        }

        public void ChangeLight()
        {
            List<LightmapData> list = new List<LightmapData>();
            for (int i = 0; i < lightMapArray.Length; i++)
            {
                // One new entry per original slot keeps the lightmap indices aligned with the
                // snapshot.
                LightmapData lightmapData = new LightmapData();
                if (isDark)
                {
                    lightmapData.lightmapDir = Texture2D.blackTexture;
                    lightmapData.lightmapColor = Texture2D.blackTexture;
                    lightmapData.shadowMask = Texture2D.blackTexture;
                }
                else
                {
                    lightmapData.lightmapDir = currentLightMapArray[i].lightmapDir;
                    lightmapData.lightmapColor = currentLightMapArray[i].lightmapColor;
                    lightmapData.shadowMask = currentLightMapArray[i].shadowMask;
                }


                list.Add(lightmapData);
            }
            LightmapSettings.lightmaps = list.ToArray();
        }


    }
}
