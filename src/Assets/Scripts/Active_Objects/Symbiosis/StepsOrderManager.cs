/*
 * On Awake, exposes this component through its own and the base template's static instance fields.
 */
using UnityEngine;
using DG.Tweening;
using Template;
namespace Symbiosis
{
    public class StepsOrderManager : Template.StepsOrderTemplate
    {
       public  static StepsOrderManager instance;
        private void Awake()
        {
            instance = this;
            // Each later Awake overwrites both fields with the newest instance.
            Template.StepsOrderTemplate.instance = this;
        }
      
    }
}
