/*
 * Makes an object jitter randomly at a fixed water level, shrink to nothing and destroy itself, or
 * both. Outside code drives this by setting isMoving and isShrinking. The particle systems are
 * stopped at Start and played once when either flag turns on while useEffects is set.
 */
using UnityEngine;

namespace Template
{
    public class RandomMovAndShrink : MonoBehaviour
    {
        [HideInInspector] public bool isMoving;
        [HideInInspector] public bool isShrinking;
        [SerializeField] bool useEffects;
        [SerializeField] ParticleSystem[] particleSystems;
        [SerializeField] float speed;
        [SerializeField] float fromCenter;
        [SerializeField] float shrinkDurationSec;

        Vector3 moveTo;
        float randomValueX;
        float randomValueZ;
        float waterLvl;

        Vector3 startScale;
        private float t;
        void Awake()
        {
            startScale = transform.localScale;
        }
        void Start()
        {
            foreach (var item in particleSystems)
            {
                item.Stop();
            }
        }

        public void SetWaterLvl(Transform waterLvlTransform)
        {
            this.waterLvl = waterLvlTransform.localPosition.y;
        }
        void Update()
        {
            if (useEffects && (isShrinking || isMoving))
            {
                foreach (var item in particleSystems)
                {
                    item.Play();
                }
                useEffects = false;
            }

            if (isMoving)
            {
                randomValueX = Random.Range(-fromCenter, fromCenter);
                randomValueZ = Random.Range(-fromCenter, fromCenter);
                // Each frame picks a random target near the current spot, at most fromCenter·speed
                // away on X and Z. It forces the target's height to waterLvl and limits its
                // distance from the local origin to fromCenter. The object then moves half of the
                // way there.
                moveTo = new Vector3(transform.localPosition.x + randomValueX * speed, waterLvl, transform.localPosition.z + randomValueZ * speed);
                if (moveTo.magnitude > fromCenter)
                {
                    moveTo = Vector3.ClampMagnitude(moveTo, fromCenter);
                }
                transform.localPosition = Vector3.Lerp(transform.localPosition, moveTo, 0.5f);
            }
            if (isShrinking)
            {
                transform.localScale = Vector3.Lerp(startScale, Vector3.zero, t);

                if (t < 1)
                {
                    // t climbs from 0 to 1 over shrinkDurationSec; for example, 2 s at 60 fps adds
                    // about 0.0083 per frame. Once t reaches 1, the particles stop and the object
                    // is destroyed.
                    t += Time.deltaTime / shrinkDurationSec;
                }
                else
                {
                    foreach (var item in particleSystems)
                    {
                        item.Stop();
                    }
                    Destroy(gameObject);
                }

            }
        }
    }
}
