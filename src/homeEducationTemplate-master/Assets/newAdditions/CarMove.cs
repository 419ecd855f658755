using System;
using UnityEngine;

namespace Inertia
{
    // The cart of the inertia experiment: pressed, it rolls until it hits the barrier. The objects on it are told
    // when it starts moving and when it hits.
    public class CarMove : MonoBehaviour
    {
        public static event Action OnCarMov;
        public static event Action OnCarHit;

        [SerializeField] private Vector3 velocity = new Vector3(-1f, 0f, 0f);
        [SerializeField] private string barrierName = "Barrier";

        private bool isMoving;

        private void OnMouseDown()
        {
            if (isMoving)
                return;
            isMoving = true;
            OnCarMov?.Invoke();
        }

        private void Update()
        {
            if (isMoving)
            {
                transform.position += velocity * Time.deltaTime;
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (isMoving && other.name == barrierName)
            {
                isMoving = false;
                OnCarHit?.Invoke();
            }
        }
    }
}
