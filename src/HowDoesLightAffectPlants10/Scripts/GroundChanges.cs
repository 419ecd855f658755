/*
 * Tints the ground material toward the wet color and back. Awake stores the starting color,
 * StartWaterChange tweens to colorWithWater, and EndWaterChange tweens back to the stored color
 * over its own duration.
 */
using DG.Tweening;
using UnityEngine;

namespace HowDoesLightAffectPlants10
{
    public class GroundChanges : MonoBehaviour
    {
        public MeshRenderer ground;
        Color color;
        public Color colorWithWater;
        public float durationWithWater;
        public float durationAfterWater;

        private void Awake()
        {
            color = ground.material.color;
        }

        public void StartWaterChange()
        {
            ground.material.DOColor(colorWithWater, durationWithWater);
        }

        public void EndWaterChange()
        {
            ground.material.DOColor(color, durationAfterWater);
        }
    }
}
