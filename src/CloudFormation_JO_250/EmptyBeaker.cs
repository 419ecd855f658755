/*
 * Pours the beaker into the jar. It plays the pour effect, fills the jar blend to 80 and empties
 * the beaker. It also sets the jar's pipette fill values to 80, so the pipette logic treats the
 * jar as holding a full 80.
 */
using UnityEngine;
using Template;
using Pippet;
namespace CloudFormation_JO_250
{
    public class EmptyBeaker : MonoBehaviour
    {
        public FillingSolotion jarFill, beakerFill;
        public ParticleSystem beakerEffect;
        public EmptyPippetObject jar;
        public void FillJar()
        {
            beakerEffect.Play();
            jarFill.Increase(80);
            beakerFill.Decrease(0);
            // Both the current and the full amount are set to 80, so the jar starts out full.
            jar.CurrentFill = 80;
            jar.FullAmmountFill = 80;
            SoundSceneManager.instance.PlayClip(1);
        }
        
    }
}
