/*
 * Deactivates its GameObject time seconds after each enable, restarting the countdown on every
 * OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    public class DisableAfter : MonoBehaviour
    {
        [SerializeField] float time;
        void OnEnable()
        {
            StartCoroutine(DiableObj());
        }

        IEnumerator DiableObj()
        {
            yield return new WaitForSeconds(time);
            gameObject.SetActive(false);
        }
    }
}
