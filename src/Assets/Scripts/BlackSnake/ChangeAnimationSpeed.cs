/*
 * Holds the snake animator. Start gives the snake a random yaw while keeping this object's x and z
 * rotation, and ChangeSnakeSpeed sets the animator speed to 40.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BlackSnake
{
    public class ChangeAnimationSpeed : MonoBehaviour
    {
        public static ChangeAnimationSpeed instance;
        public Animator snakeAnim;
        public bool isClicked;
        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            Vector3 rot = transform.rotation.eulerAngles;
            rot.y = Random.Range(0f, 360f);
            snakeAnim.transform.eulerAngles = rot;
        }

        public void ChangeSnakeSpeed() 
        {
            isClicked = true;
            if (isClicked)
            {
                snakeAnim.speed = 40;
            }
        }
    }
}
