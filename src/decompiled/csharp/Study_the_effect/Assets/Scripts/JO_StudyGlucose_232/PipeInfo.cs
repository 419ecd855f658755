/*
 * Tags a pipe with the name and the rules index that Tong checks on contact.
 */
using UnityEngine;

namespace JO_StudyGlucose_232;

public class PipeInfo : MonoBehaviour
{
    public string pipName;

    public int pipeIndex;
}
