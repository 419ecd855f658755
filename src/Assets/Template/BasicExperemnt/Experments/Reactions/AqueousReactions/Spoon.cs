/*
 * Moves a dragged spoon through a stirring motion when it touches the dish during the mixing step.
 * Start caches the spoon's starting rotation and the world positions of both path transform lists.
 * On a qualifying trigger it blocks and ends the drag and runs MixOperation. MixOperation picks a
 * path by the dish's name, starts the dish's mixing, and plays a DOTween sequence: move to
 * posToMove in 0.5 s, rotate to rotaion in 0.8 s, follow the path in 2.5 s, and rotate back in 0.4
 * s, 4.2 s in all. Completion restores dragging and repositioning.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace AqueousReactions
{
    public class Spoon : MonoBehaviour
    {
        public string dishName;
        public int stepMixing;
        public Transform[] dishPath;
        public Transform[] emptyCupPath;

        Vector3[] dishPathVector;
        Vector3[] emptyCupPathVector;
        public Vector3 rotaion;
        public Transform posToMove;

        Vector3 startRotaiton;
        RepostionObject repostionObject;
        DragGameObject dragGameObject;
        void Start()
        {
            startRotaiton = transform.rotation.eulerAngles;
            repostionObject = GetComponent<RepostionObject>();
            dragGameObject = GetComponent<DragGameObject>();
            // Positions are copied once here, so moving the path transforms later does not change
            // the stirring path.
            dishPathVector = new Vector3[dishPath.Length];
            emptyCupPathVector = new Vector3[emptyCupPath.Length];
            for (int i = 0; i < dishPathVector.Length; i++)
            {
                dishPathVector[i] = dishPath[i].position;
            }
            for (int i = 0; i < emptyCupPath.Length; i++)
            {
                emptyCupPathVector[i] = emptyCupPath[i].position;
            }
        }

        void OnTriggerEnter(Collider other)
        {
            // Only a spoon the user is dragging starts mixing.
            if (!dragGameObject.isDraging)
            {
                return;
            }
            if (other.name.Equals(dishName) && ListInstructionsManager.instance.currentIndex == stepMixing)
            {
                Dish dish = other.GetComponent<Dish>();
                if (dish.isEnd)
                {
                    return;
                }
                GetComponent<DragGameObject>().blockDrag = true;
                GetComponent<RepostionObject>().activeRepostion = false;
                // Calling OnMouseUp directly ends the current drag.
                GetComponent<DragGameObject>().OnMouseUp();
                MixOperation(dish);
            }
        }

        void MixOperation(Dish dish)
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            Vector3[] path = null;
            // The cached array replaces the freshly allocated one. The dish's name must be "Dish"
            // or "Empty" for a path to be chosen.
            if (dish.GetName() == "Dish")
            {
                path = new Vector3[dishPath.Length];
                path = dishPathVector;
            }
            else if (dish.GetName() == "Empty")
            {
                path = new Vector3[emptyCupPathVector.Length];
                path = emptyCupPathVector;
            }
            repostionObject.enabled = false;
            GetComponent<RotateWhenDrag>().enabled = false;
            dish.StartMixing();
            DG.Tweening.Sequence s = DOTween.Sequence();
            s.Append(transform.DOMove(new Vector3(posToMove.position.x, posToMove.position.y, posToMove.position.z), 0.5f)).
            Append(transform.DORotate(rotaion, 0.8f)).
            Append(transform.DOPath(path, 2.5f, PathType.Linear, PathMode.Full3D, 10)).
            Append(transform.DORotate(startRotaiton, 0.4f)).
            OnComplete(() =>
           {
               repostionObject.enabled = true;
               GetComponent<RotateWhenDrag>().enabled = true;
               GetComponent<DragGameObject>().blockDrag = false;
               GetComponent<RepostionObject>().activeRepostion = true;
           });
        }
    }
}
