using UnityEngine;
using Template;
using Daltaria.Utility.Log;

namespace VitaminCTesting1
{

    public class StepsOrderManager : StepsOrderTemplate
    {
        public static StepsOrderManager instance;

        private void Awake()
        {
            instance = this;
        }
    }

}
