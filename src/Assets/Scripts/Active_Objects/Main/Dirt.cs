/*
 * Empty marker component with no fields or behaviour of its own.
 */
using UnityEngine;

namespace Competitive
{
    public class Dirt : MonoBehaviour
    {
    }
}
