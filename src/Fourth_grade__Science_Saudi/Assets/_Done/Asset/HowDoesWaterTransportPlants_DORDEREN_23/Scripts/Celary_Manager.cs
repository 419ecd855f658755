/*
 * Once SetupA is set, each unpaused frame clears the stalk material's detail normal map and moves
 * the stalk, celery and root colors a step toward their target colors. Each step covers a fraction
 * of the remaining gap, ColorLerpFactor times deltaTime, so the colors approach their targets ever
 * more slowly. While PauseManager reports paused, nothing changes.
 */
using UnityEngine;
namespace HowDoesWaterTransportPlants_DORDEREN_23
{
    public class Celary_Manager : MonoBehaviour
    {
        public float time;
        private bool setupA;
        private bool setupB;
        public MeshRenderer[] celaryMesh;
        public MeshRenderer[] rootMesh;
        public MeshRenderer stalk;
        public Color newCelaryColor;
        public Color stalkColor;
        public Color rootsColor;
        public float ColorLerpFactor;
        public bool SetupA { get => setupA; set => setupA = value; }

        void Update()
        {
            if (Template.PauseManager.instance.isPaused)
            {
                return;
            }
            if (SetupA)
            {
                stalk.material.SetTexture("_DetailNormalMap", null);
                // setupB is never cleared here, so the color blend keeps running every frame as
                // long as SetupA stays true.
                setupB = true;
                SetNew_Texture_Colors();
            }
        }
        void SetNew_Texture_Colors()
        {
            if (setupB)
            {
                // At factor 2 and 60 fps, t is about 0.033, closing about 3.3% of the remaining
                // difference per frame. Color.Lerp clamps t at 1, so a large factor snaps straight
                // to the target.
                stalk.materials[0].color = Color.Lerp(stalk.materials[0].color, stalkColor, ColorLerpFactor * Time.deltaTime);

                for (int i = 0; i < celaryMesh.Length; i++)
                {
                    celaryMesh[i].materials[0].color = Color.Lerp(celaryMesh[i].material.color, newCelaryColor, ColorLerpFactor * Time.deltaTime);
                }

                for (int i = 0; i < rootMesh.Length; i++)
                {
                    rootMesh[i].material.color = Color.Lerp(rootMesh[i].material.color, rootsColor, ColorLerpFactor * Time.deltaTime);
                }
            }
        }

    }
}
