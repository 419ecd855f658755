using Template;
using UnityEngine;

namespace DetectionOfStarch
{
    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;
        // Start is called before the first frame update
        private void Awake()
        {
            instance = this;
            StepsOrderTemplate.instance = this;
        }
       
    }
}
