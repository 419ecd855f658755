/*
 * Pairs a metal name string with the Material used for it.
 */
using UnityEngine;

namespace ReactionOfMetal
{
    public class Metal : MonoBehaviour
    {
        public string nameMetal;
        public Material material;
    }
}
