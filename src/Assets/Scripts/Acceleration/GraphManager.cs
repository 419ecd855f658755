/*
 * Shows one of two graph sprites on both graph images, chosen by threeDeg, and lets a button
 * complete the current step. instance is overwritten by every Awake, so the last GraphManager to
 * wake is the one other code reaches.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Acceleration
{
    public class GraphManager : MonoBehaviour
    {
        #region SepificFieldsNames
        [Header("Graph sprites")]
        [SerializeField]
        Sprite graphSprite_30Deg;

        [SerializeField]
        Sprite graphSprite_60Deg;

        [Header("Graph image")]
        [SerializeField]
        Image graphImage;

        [SerializeField]
        Image graphimg;
        #endregion

        public static GraphManager instance;
        public bool threeDeg;

        private void Awake()
        {
            instance = this;
        }

        public void ShowGraph()
        {
            // true puts the 30° sprite in both images; false puts the 60° one.
            if (threeDeg) 
            { 
                graphImage.sprite = graphSprite_30Deg;
                graphimg.sprite = graphSprite_30Deg;
            }
            else
            {
                graphImage.sprite = graphSprite_60Deg;
                graphimg.sprite = graphSprite_60Deg;
            }
        }

        public void GraphStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
        }
    }
}
