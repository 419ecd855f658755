/*
 * Clicking it resets the apparatus through MoveEqu.ResetAll, shows a zero reading and closes gate
 * for one second. It disables its own collider, so it cannot be clicked again until something else
 * re-enables that collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
namespace MovOnAir
{
    public class RestTimer : MonoBehaviour
    {
        [SerializeField]
        TMP_Text read;
        [SerializeField]
        MoveEqu mov;
        [SerializeField]
        Collider gate;
        void OnMouseDown()
        {
            GetComponent<Collider>().enabled = false;
            mov.ResetAll();
            read.text = 0d.ToString("0.0000");
            gate.enabled = false;
            StartCoroutine(wait());
            
        }

        IEnumerator wait()
        {
            yield return new WaitForSeconds(1);
            gate.enabled = true;

        }
    }
}
