/*
 * Declares an empty component with no fields or behaviour, so attaching it changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
namespace ArchimedesPrinciple
{
    public class CheckWaterFields : MonoBehaviour
    {
    }
}
