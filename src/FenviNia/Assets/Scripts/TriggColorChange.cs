/*
 * Starts a reaction when a metal piece enters. The sibling ColorChange fades over a set time, the
 * temperature ramp on tempCollider starts running, and the sibling particle effect plays, at once
 * for "calci" or after 120 s for "mag".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class TriggColorChange : MonoBehaviour
    {
        [SerializeField]
        Transform tempCollider;
        [SerializeField]
        string refTag;

        Temperature.CurrentTemp currentTemp;
        ParticleSystem ps;
        ColorChange colorChange;

        void Awake()
        {
            currentTemp = tempCollider.GetComponent<Temperature.CurrentTemp>();
        }

        void Start()
        {
            ps = transform.parent.GetComponentInChildren<ParticleSystem>();
            if (ps != null)
            {
                // Particles are stopped at start so they play only once a reaction begins.
                ps.Stop();
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // refTag is compared with the object's name, not its tag, so only a refTag of "mag" or
            // "calci" leads to a reaction.
            if (other.gameObject.name != refTag)
            { return; }

            colorChange = transform.parent.GetComponentInChildren<ColorChange>();

            if (other.gameObject.name == "mag")
            {
                StartColorChange(colorChange, 90);
                currentTemp.run = true;
                StartCoroutine(Wait2Min(ps));
            }
            else
                if(other.gameObject.name == "calci")
            {
                StartColorChange(colorChange,30);
                currentTemp.run = true;
                ps.Play();
            }
        }
        private void StartColorChange(ColorChange cc, float time)
        {
            cc.changeDurationSec = time;
            cc.change = true;
        }

        /// <summary>
        /// The wait ends early if this GameObject is deactivated or destroyed before 120 s pass.
        /// </summary>
        private IEnumerator Wait2Min(ParticleSystem ps)
        {
            Debug.Log(11);
            yield return new WaitForSeconds(120);
            Debug.Log(12);
            ps.Play();
        }
    }
}
