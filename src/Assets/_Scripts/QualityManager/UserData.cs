/*
 * Serializable wrapper around a single User whose account fields, including the id and timestamps,
 * are all strings.
 */
namespace Template
{
    [System.Serializable]
    public class UserData
    {
        public User user;
    }

    [System.Serializable]
    public class User
    {
        public string id;
        public string name;
        public string email;
        public string username;
        public string email_verified_at;
        public string created_at;
        public string updated_at;
        public string deleted_at;
        public string avatar;
        public string status;
        public string branch_id;
    }
}
