/*
 * Inspector data that pairs a liquid mesh with a target colour and a colour-change time value.
 */
using System;
using UnityEngine;

namespace Study_the_effect;

[Serializable]
public class ObjectsEffect
{
    public SkinnedMeshRenderer liquid;

    public Color liquidColor;

    public float timeToChangeColor;
}
