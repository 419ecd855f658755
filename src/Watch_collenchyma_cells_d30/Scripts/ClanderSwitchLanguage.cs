/*
 * Each time it is enabled, moves this object onto the placeholder's world position when the
 * language index is 1.
 */
using Template;
using UnityEngine;

namespace The_effect_of_light
{ 
    public class ClanderSwitchLanguage : MonoBehaviour
    {
        
        [SerializeField] private Transform placeHolder;
        private void OnEnable()
        {
            if (SettingsManager.instance.LanguageIndex == 1)
            {
                transform.position = placeHolder.position;
            }
        }
        
    }

}
