/*
 * Sends one xAPI statement through XAPISender, choosing the verb IRI from typeVerbKey:
 * StepComplete uses the completed verb and Button uses the pressed verb. The parameterless Send
 * uses the serialized verb text, while the overload takes it as an argument. Both do nothing when
 * no XAPISender exists or when typeVerbKey holds any other value.
 */
using UnityEngine;

namespace Template
{
    public class SendLRSStatment : MonoBehaviour
    {
       public string verb;

        public TypeVerbKey typeVerbKey;

        public void Send()
        {
            switch (typeVerbKey)
            {
                case TypeVerbKey.StepComplete:

                    if (XAPISender.instance)
                    {
                        XAPISender.instance.SendLRSEvent(verb, "http://adlnet.gov/expapi/verbs/completed", string.Empty);
                    }
                    break;
                case TypeVerbKey.Button:

                    if (XAPISender.instance)
                    {
                        XAPISender.instance.SendLRSEvent(verb, "http://future-learning.info/xAPI/verb/pressed", string.Empty);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The parameter shadows the verb field, so the serialized text is ignored here.
        /// </summary>
        public void Send(string verb)
        {
            switch (typeVerbKey)
            {
                case TypeVerbKey.StepComplete:

                    if (XAPISender.instance)
                    {
                        XAPISender.instance.SendLRSEvent(verb, "http://adlnet.gov/expapi/verbs/completed", string.Empty);
                    }
                    break;
                case TypeVerbKey.Button:

                    if (XAPISender.instance)
                    {
                        XAPISender.instance.SendLRSEvent(verb, "http://future-learning.info/xAPI/verb/pressed", string.Empty);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
