/*
 * A MonoBehaviour whose Start and Update have empty bodies.
 */
using UnityEngine;
namespace Refraction
{
    public class RulerPosition : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }
    }
}
