/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;

namespace Template
{
    public class ResueltPanel : MonoBehaviour
    {
        
    }
}
