/*
 * Hands out its listed transforms one per getObject call, in order, and returns null once all have
 * been given.
 */
using UnityEngine;

namespace ReactionsOfMetal
{

    public class TakbelObject : MonoBehaviour
    {
        [SerializeField] private Transform[] objects;
        /// <summary>
        /// Starts at -1 so that the first call returns objects[0]. With 2 objects, the calls return
        /// objects[0], objects[1] and then null, and index keeps rising after that.
        /// </summary>
        int index =-1;
        /// <summary>
        /// Tongs.SetTakbel clears this flag; this class never reads it.
        /// </summary>
        public bool takbel = true;


        public Transform getObject()
        {

            index++;
            if (index > objects.Length - 1)
            {
                return null;
            }
            else
            {

                return objects[index];
            }



        }
    }
}
