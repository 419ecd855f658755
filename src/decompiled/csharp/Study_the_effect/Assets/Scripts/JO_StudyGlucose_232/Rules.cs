/*
 * Per-pipe entry for Tong: the expected pipe name, the pieces to show and hide, a fill callback
 * and a completed flag.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace JO_StudyGlucose_232;

[Serializable]
public class Rules
{
    public string objectName;

    public GameObject activeTongPice;

    public GameObject inActivePipePice;

    public UnityEvent OnFill;

    public bool completed;
}
