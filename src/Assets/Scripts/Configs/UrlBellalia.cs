/*
 * Asset holding the logo image URL, created from the BellaliaScriptable/URL menu.
 */
using UnityEngine;

namespace Template
{
    [CreateAssetMenu(fileName = "", menuName = "BellaliaScriptable/URL", order = 0)]
    public class UrlBellalia : ScriptableObject
    {
        public string LogoURL;
    }
}
