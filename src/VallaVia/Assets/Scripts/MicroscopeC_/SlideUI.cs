/*
 * Starts the UI blur with an argument of 2 about 0.1 seconds after Start, by waiting in a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Krivodeling.UI.Effects;
namespace MicroScope
{

    public class SlideUI : MonoBehaviour
    {
        public UIBlur Ub;
        private void Start()
        {
            StartCoroutine(StartC());
        }
        IEnumerator StartC()
        {
            // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the blur does not
            // start.
            yield return new WaitForSeconds(0.1f);
            SetBlur();
        }
        public void SetBlur()
        {
            Ub.BeginBlur(2);
        }
    }

}
