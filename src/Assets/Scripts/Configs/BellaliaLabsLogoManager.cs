/*
 * Downloads one image from a URL and shows it as a sprite on every Image in
 * BellaliaLabsImageContainer. Awake reads the URL from a UrlBellalia asset loaded from Resources
 * at "Url/UrlBellalia", and Start begins the first download. SetLogo, or ticking
 * BellaliaLabsImageUpdate in the Inspector, starts it again. SetImages, run from the context menu,
 * rebuilds the list from the scene's Image objects named "Logo".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;

namespace Template
{
    public class BellaliaLabsLogoManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so the last instance to wake is the one held.
        /// </summary>
        public static BellaliaLabsLogoManager instance;

        [Header("Main Attributes")]
        public string url;
        public List<Image> BellaliaLabsImageContainer;
        [Header("Used For Manual LOGO Update")]
        [Space(25)]
        public bool BellaliaLabsImageUpdate;

        string serchName = "Logo";

        void Awake()
        {
            instance = this;
            UrlBellalia urlVariable = Resources.Load("Url/UrlBellalia") as UrlBellalia;
            url = urlVariable.LogoURL;
        }

        // Start is called before the first frame update
        void Start()
        {
            StartCoroutine(LoadImageFromURL(url));

        }

        // Update is called once per frame
        void Update()
        {
            // Polled every frame and cleared after one download starts, so each tick of the flag
            // sends exactly one request.
            if (BellaliaLabsImageUpdate)
            {
                StartCoroutine(LoadImageFromURL(url));
                BellaliaLabsImageUpdate = false;
            }
        }

        public void SetLogo()
        {
            StartCoroutine(LoadImageFromURL(url));
        }

        public IEnumerator LoadImageFromURL(string url)
        {
            UnityWebRequest www = UnityWebRequestTexture.GetTexture(url);
            yield return www.SendWebRequest();

            // When the request fails, the images keep whatever sprite they already had.
            if (www.result == UnityWebRequest.Result.Success)
            {
                Texture2D texture = ((DownloadHandlerTexture)www.downloadHandler).texture;
                if (texture)
                {
                    // Create a sprite from the texture.
                    Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2());


                    for (int i = 0; i < BellaliaLabsImageContainer.Count; i++)
                    {
                        BellaliaLabsImageContainer[i].sprite = sprite;
                    }
                }
            }
        }

        [ContextMenu("Set")]
        public void SetImages()
        {
            BellaliaLabsImageContainer.Clear();
            UrlBellalia urlVariable = Resources.Load("Url/UrlBellalia") as UrlBellalia;
            url = urlVariable.LogoURL;

            // Passing true includes inactive objects, so hidden logos are collected too.
            Image[] Objects = GameObject.FindObjectsOfType<Image>(true);

            for (int i = 0; i < Objects.Length; i++)
            {
                if (Objects[i].name == serchName)
                {
                    BellaliaLabsImageContainer.Add(Objects[i]);
                }
            }
        }
    }
}
