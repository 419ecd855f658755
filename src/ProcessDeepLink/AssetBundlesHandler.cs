using System.IO;
using UnityEngine;

namespace Template
{
    // Keeps which experiment a deep link opened (classroom and section, or the experiment's id) and the
    // files downloaded for it.
    public class AssetBundlesHandler : MonoBehaviour
    {
        public static AssetBundlesHandler instance;

        public string currentClassroomId;
        public string currentSectionId;
        public string currentId;

        private void Awake()
        {
            if (instance)
            {
                Destroy(gameObject);
                return;
            }
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        // Deletes every file the app downloaded.
        public void DeleteFiles()
        {
            DirectoryInfo folder = new DirectoryInfo(Application.persistentDataPath);
            foreach (FileInfo file in folder.GetFiles())
                file.Delete();
            foreach (DirectoryInfo directory in folder.GetDirectories())
                directory.Delete(true);
        }
    }
}
