/*
 * Saves and loads objects as JSON files under Application.persistentDataPath using JsonUtility,
 * and checks for or deletes those files by name. SaveData and LoadData first store the full path
 * in dataPath and log it.
 */
using System.IO;
using UnityEngine;

namespace SaveData
{
    
    public static class SaveDataManager
    {
        static string dataPath;

        static string jsonString;

         
        public static void SetPath(string fileJsonName)
        {
            dataPath = GetPath(fileJsonName);
            Debug.Log(dataPath);
        }

        public static string GetPath(string fileJsonName)
        {
            return Path.Combine(Application.persistentDataPath, fileJsonName);
        }

        public static string GetPath()
        {
            return Application.persistentDataPath;
        }

        /// <summary>
        /// Resolves the same path as DeleteFile, and File.Delete does not throw when the file is
        /// absent.
        /// </summary>
        public static void DeleteSaveData(string data)
        {
            File.Delete(GetPath(data));
        }

        public static void DeleteFile(string fileJsonName)
        {
            File.Delete(GetPath(fileJsonName));
        }

       
        public static void SaveData<T>(T objData, string path)
        {
            SetPath(path);
            string data = JsonUtility.ToJson(objData);
            // WriteAllText replaces any existing file with the same name.
            File.WriteAllText(dataPath, data);
        }

       
        public static T LoadData<T>(string path)
        {
            SetPath(path);
            // File.ReadAllText throws if the file is missing, so callers can check HaveData first.
            jsonString = File.ReadAllText(dataPath);
            return JsonUtility.FromJson<T>(jsonString);
        }

        //Check if file exists
        public static bool HaveData(string path)
        {
            return(File.Exists(GetPath(path))) ;
        }
    }
}
