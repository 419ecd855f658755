/*
 * Serializable score record (max, min, raw, scaled), nested in FinalResuelts next to duration,
 * completion and success.
 */
using System;
using UnityEngine;

[Serializable]
public class Score
{
    public int max;
    public int min;
    public int raw;
    public float scaled;
}

[Serializable]
public class FinalResuelts
{
    public Score score;
    public float duration;
    public bool completed;
    public bool success;
}
