/*
 * Serializable shapes for a statement made of a verb and an activity definition. Name, Description
 * and Display each wrap a single enUS string and are nested under Verb and ActivityDefenition.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivityDefenition
{
    public Name name;
    public Description description;
    public string type;
    public string interactionType;
}

[Serializable]
public class Description
{
    public string enUS;
}

[Serializable]
public class Display
{
    public string enUS;
}

[Serializable]
public class Name
{
    public string enUS;
}

[Serializable]
public class StatmentLRS
{
    public Verb verb;
    public ActivityDefenition activityDefenition;
}

[Serializable]
public class Verb
{
    public string id;
    public Display display;
}
