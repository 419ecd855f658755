/*
 * Serializable pair of an int field called name and a string field classStudent.
 */
using System;
namespace Template
{
    [Serializable]
    public class UserInfoData
    {
        public int  name;
        public string classStudent;
    }
}
