/*
 * Holds the correct option index for a DropDownField and whether that answer has been given.
 */
using UnityEngine;

namespace metal_properties;

public class DropDownItem : MonoBehaviour
{
    public bool completed;

    public int index;
}
