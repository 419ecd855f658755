/*
 * Declares an empty MonoBehaviour component with no fields or behavior.
 */
using UnityEngine;

namespace StaticNotifyRule
{
    public class ApplyStep : MonoBehaviour
    {
    }
}
