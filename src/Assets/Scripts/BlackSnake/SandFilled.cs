/*
 * Tracks whether the funnel is in place. Only then does EmptyBeaker fill the mix material by 100
 * and play the drips animation. ReBack re-enables the funnel's repositioning and rotate-on-drag
 * and hides the drips.
 */
using UnityEngine;

namespace BlackSnake
{
    public class SandFilled : MonoBehaviour
    {

        #region SepificFieldsNames
        [SerializeField]
        string AnimationBoolName = "PlayAnimation";

        [SerializeField]
        string AnimationName = "MaterialAnimation";

        [SerializeField]
        Template.FillingSolotion mixMaterial;

        [SerializeField]
        Animator drips;

        [SerializeField]
        GameObject funnel;
        #endregion

        public bool funnelAdded;

        public void FunnelAdded()
        {
            funnelAdded = true;
        }

        public void EmptyBeaker()
        {
            // Without the funnel this call does nothing, so FunnelAdded must run first.
            if (funnelAdded)
            {
                mixMaterial.Increase(100);
                drips.SetBool(AnimationBoolName, true);
                drips.Play(AnimationName);
            }
        }

        public void ReBack()
        {
            funnel.GetComponent<Template.RepostionObject>().activeRepostion = true;
            funnel.GetComponent<Template.RotateWhenDrag>().enabled = true;
            drips.gameObject.SetActive(false);
        }
    }
}
