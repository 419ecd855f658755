/*
 * Serializable settings for one dropdown question: the control, its accepted items, the images and
 * feedback strings for right and wrong answers, a completion event and a done flag.
 */
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using System;
using DG.Tweening.Core;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Template;
using UnityEngine.Video;
using UnityEngine;
namespace AreAllSeedsTheSame384
{
    [Serializable]
    public class DropDownRule
    {
        public TMPro.TMP_Dropdown dropdown;
        public DropDownItem[] correctAnswers;
        public UnityEngine.UI.Image correctImage,wrongImage;
        public string messageFeedbackTrue, messageFeedbackFalse;

        public UnityEvent onDone;
        public bool done;
    }
}
