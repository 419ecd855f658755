/*
 * Sends the game's requests to a backend whose base address is domain, as one object that survives
 * scene loads. Each public method builds a UnityWebRequest, adds the token kept under the
 * PlayerPrefs key "Token", starts the request and polls isDone with Task.Yield until it ends. It
 * reports the outcome through a callback instead of a return value. The type field selects the
 * endpoint path and decides whether the token is sent with a "Bearer " prefix, and the rules
 * differ from call to call. domain and type must be set before any call except GetSchools, which
 * uses a fixed address.
 */
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

namespace Template
{
    public class APIManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance to wake; other scripts reach the manager through this field.
        /// </summary>
        public static APIManager instance;
        /// <summary>
        /// Base address that each endpoint path is appended to, so it needs a trailing slash:
        /// "x/api/" plus "user" gives "x/api/user".
        /// </summary>
        public string domain;

        /// <summary>
        /// Selects endpoint paths and the Authorization format; any value the ternaries do not name
        /// falls into their last branch.
        /// </summary>
        public TypeAPI type;

        void Awake()
        {
            // A later copy, for example from reloading a scene that holds the manager, destroys
            // its whole GameObject so the first instance and its settings stay in use.
            if (instance)
            {
                Destroy(this.gameObject);
            }
            else
            {
                instance = this;
                DontDestroyOnLoad(this.gameObject);
            }
        }

        /// <summary>
        /// Reports whether the stored token still belongs to a user. The callback gets false on any
        /// network or HTTP error, on a parse failure, or when no user id comes back.
        /// </summary>
        public async void Check(System.Action<bool> action)
        {
            UnityWebRequest www = UnityWebRequest.Get(domain + "user");
            // Schools and Tenant send "Bearer <token>"; all other types send the bare token.
            www.SetRequestHeader("Authorization", (type == TypeAPI.Schools || type == TypeAPI.Tenant ? "Bearer " : "") + PlayerPrefs.GetString("Token"));

            // The returned operation is not awaited. The loop below watches isDone instead.
            www.SendWebRequest();

            // Task.Yield gives control back each pass, so the frame keeps running while the
            // request is in flight.
            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(false);
            }
            else
            {
                try
                {
                    // A response with no user object throws when user.id is read, and the catch
                    // turns that into false, just as malformed JSON does.
                    UserData userData = JsonUtility.FromJson<UserData>(www.downloadHandler.text);

                    if (userData.user.id != null)
                    {
                        action?.Invoke(true);
                    }
                    else
                    {
                        action?.Invoke(false);
                    }
                }
                catch
                {
                    action?.Invoke(false);
                }
            }
        }
        /// <summary>
        /// Posts the credentials as JSON. On success the callback gets true and the token; on
        /// failure it gets false and a message for the player.
        /// </summary>
        public async void Login(UserLogin user, System.Action<bool, string> action)
        {
            string jsonData = JsonUtility.ToJson(user);
            byte[] bodyRaw = Encoding.UTF8.GetBytes(jsonData);

            // PostWwwForm only creates the POST request. Its form body is replaced at once by the
            // raw JSON upload handler. Only Schools uses "login"; Tenant and the individual types
            // use "login-individual".
            UnityWebRequest www = UnityWebRequest.PostWwwForm(domain + (type == TypeAPI.Schools ? "login" : "login-individual"), "POST");
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");

            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                // Every non-Success result reaches this branch, including an HTTP error status
                // from the server, so such a reply also shows the connection message.
                action?.Invoke(false, "No internet connection. Please check and try again.");
            }
            else
            {
                try
                {
                    // The server's success flag decides the outcome. A reply that parses but has
                    // success false gives the same message as unreadable JSON.
                    Result resultData = JsonUtility.FromJson<Result>(www.downloadHandler.text);
                    if (resultData.success)
                    {
                        action?.Invoke(true, resultData.token);
                    }
                    else
                    {
                        action?.Invoke(false, "Invalid login. Check your credentials and try again.");
                    }
                }
                catch
                {
                    action?.Invoke(false, "Invalid login. Check your credentials and try again.");
                }
            }
        }
        /// <summary>
        /// Treats any completed request as a successful logout. The response body is not read.
        /// </summary>
        public async void Logout(System.Action<bool> action)
        {
            UnityWebRequest www = UnityWebRequest.Get(domain + "logout");
            // This call uses the Bearer prefix for every type.
            www.SetRequestHeader("Authorization", "Bearer " + PlayerPrefs.GetString("Token"));

            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(false);
            }
            else
            {
                action?.Invoke(true);
            }
        }


        /// <summary>
        /// Passes back the experiments array from the JSON reply, with true, or null with false
        /// when the request or the parse fails.
        /// </summary>
        public async void GetExperiments(System.Action<bool, Experiment[]> action)
        {
            UnityWebRequest www = UnityWebRequest.Get(domain + "experiments");
            www.SetRequestHeader("Authorization", "Bearer " + PlayerPrefs.GetString("Token"));
            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(false, null);
            }
            else
            {
                try
                {
                    ExperimentData experimentData = JsonUtility.FromJson<ExperimentData>(www.downloadHandler.text);
                    action?.Invoke(true, experimentData.experiments);
                }
                catch
                {
                    action?.Invoke(false, null);
                }
            }
        }
        /// <summary>
        /// Posts the experiment results as JSON and reports only whether the HTTP request
        /// succeeded; the reply body is ignored.
        /// </summary>
        public async void SubmitData(UserExpirmentsData userExpirmentsData, System.Action<bool> action)
        {
            string jsonData = JsonUtility.ToJson(userExpirmentsData);
            byte[] bodyRaw = Encoding.UTF8.GetBytes(jsonData);

            // Schools posts to "experiments/submit" and IndividualFree to "free-submit". Every
            // other type, Tenant included, posts to "paid-submit".
            UnityWebRequest www = UnityWebRequest.PostWwwForm(domain + (type == TypeAPI.Schools ? "experiments/submit" : type == TypeAPI.IndividualFree ? "free-submit" : "paid-submit"), "POST");
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");
            // Only Schools adds "Bearer " here, unlike Check, which also adds it for Tenant.
            www.SetRequestHeader("Authorization", (type == TypeAPI.Schools ? "Bearer " : "") + PlayerPrefs.GetString("Token"));

            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(false);
            }
            else
            {
                action?.Invoke(true);
            }
        }
        /// <summary>
        /// Sends a competition result and reports only the success of the HTTP request.
        /// </summary>
        public async void SubmitDataCompetition(ExpirmentData expirmentData, System.Action<bool> action)
        {
            string jsonData = JsonUtility.ToJson(expirmentData);
            byte[] bodyRaw = Encoding.UTF8.GetBytes(jsonData);

            // Three routes: Schools and Tenant have their own "experiments/..." paths, and every
            // other type uses "submit-competition".
            UnityWebRequest www = UnityWebRequest.PostWwwForm(domain + (type == TypeAPI.Schools ? "experiments/competition-submit" : type == TypeAPI.Tenant ? "experiments/competition-tenant-submit" : "submit-competition"), "POST");
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");
            www.SetRequestHeader("Authorization", (type == TypeAPI.Schools || type == TypeAPI.Tenant ? "Bearer " : "") + PlayerPrefs.GetString("Token"));

            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(false);
            }
            else
            {
                action?.Invoke(true);
            }
        }
        /// <summary>
        /// Sends quiz answers to one fixed path with a Bearer token for every type. Success means
        /// only that the request completed without error.
        /// </summary>
        public async void SubmitQuizAnswers(TeacherQuestionResult teacherQuestionResult, System.Action<bool> action)
        {
            string jsonData = JsonUtility.ToJson(teacherQuestionResult);
            byte[] bodyRaw = Encoding.UTF8.GetBytes(jsonData);

            UnityWebRequest www = UnityWebRequest.PostWwwForm(domain + "experiments/quiz-answers", "POST");
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");
            www.SetRequestHeader("Authorization", "Bearer " + PlayerPrefs.GetString("Token"));

            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(false);
            }
            else
            {
                action?.Invoke(true);
            }
        }
        /// <summary>
        /// Fetches the data needed to start an experiment. The callback gets the parsed ReciveData
        /// together with the raw JSON text, or null and null on any failure.
        /// </summary>
        public async void RequestInfo(ExperimentJoin experimentJoin, System.Action<ReciveData, string> action)
        {
            // Schools sends classroom_id and section_id; IndividualFree and all other types send
            // only experimentJoin.id, to "play-free" and "play-paid" respectively.
            UnityWebRequest www = UnityWebRequest.Get(domain + (type == TypeAPI.Schools ? "experiments/play?classroom_id=" + experimentJoin.classroom_id + "&section_id=" + experimentJoin.section_id : type == TypeAPI.IndividualFree ? "play-free?id=" + experimentJoin.id : "play-paid?id=" + experimentJoin.id));
            www.SetRequestHeader("Authorization", (type == TypeAPI.Schools ? "Bearer " : "") + PlayerPrefs.GetString("Token"));

            // The device model, type, operating system and unique identifier go along as custom
            // headers on every play request.
            www.SetRequestHeader("deviceModel", SystemInfo.deviceModel);
            www.SetRequestHeader("deviceType", SystemInfo.deviceType.ToString());
            www.SetRequestHeader("operatingSystem", SystemInfo.operatingSystem);
            www.SetRequestHeader("deviceUniqueIdentifier", SystemInfo.deviceUniqueIdentifier);

            www.downloadHandler = new DownloadHandlerBuffer();
            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(null, null);
            }
            else
            {
                try
                {
                    ReciveData userExpirmentsData = JsonUtility.FromJson<ReciveData>(www.downloadHandler.text);
                    // A reply counts as valid only if it has a _token. Any other reply that parses
                    // is reported the same way as a network failure.
                    if (userExpirmentsData._token != null)
                    {
                        action?.Invoke(userExpirmentsData, www.downloadHandler.text);
                    }
                    else
                    {
                        action?.Invoke(null, null);
                    }
                }
                catch
                {
                    action?.Invoke(null, null);
                }

            }
        }
        /// <summary>
        /// Same contract as RequestInfo, for competition play.
        /// </summary>
        public async void RequestInfoCompetition(ExperimentJoinCompetition experimentJoin, System.Action<ReciveData, string> action)
        {
            // The path depends on type, but the query is the same for all. Example: Tenant with id
            // 7 and competition_experiment_id 3 requests domain +
            // "experiments/competition-tenant-play?id=7&competition_experiment_id=3".
            UnityWebRequest www = UnityWebRequest.Get(domain + (type == TypeAPI.Schools ? "experiments/competition-play" : type == TypeAPI.Tenant ? "experiments/competition-tenant-play" : "play-competition") + "?id=" + experimentJoin.id + "&competition_experiment_id=" + experimentJoin.competition_experiment_id);
            www.SetRequestHeader("Authorization", (type == TypeAPI.Schools || type == TypeAPI.Tenant ? "Bearer " : "") + PlayerPrefs.GetString("Token"));

            www.SetRequestHeader("deviceModel", SystemInfo.deviceModel);
            www.SetRequestHeader("deviceType", SystemInfo.deviceType.ToString());
            www.SetRequestHeader("operatingSystem", SystemInfo.operatingSystem);
            www.SetRequestHeader("deviceUniqueIdentifier", SystemInfo.deviceUniqueIdentifier);

            www.downloadHandler = new DownloadHandlerBuffer();
            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(null, null);
            }
            else
            {
                try
                {
                    ReciveData userExpirmentsData = JsonUtility.FromJson<ReciveData>(www.downloadHandler.text);
                    if (userExpirmentsData._token != null)
                    {
                        action?.Invoke(userExpirmentsData, www.downloadHandler.text);
                    }
                    else
                    {
                        action?.Invoke(null, null);
                    }
                }
                catch
                {
                    action?.Invoke(null, null);
                }

            }
        }
        /// <summary>
        /// Fetches review data for one experiment id, always with a Bearer token, and returns
        /// results the same way as RequestInfo.
        /// </summary>
        public async void RequestInfoReview(string experiment_id, System.Action<ReciveData, string> action)
        {
            UnityWebRequest www = UnityWebRequest.Get(domain + "experiments/review-play?id=" + experiment_id);
            www.SetRequestHeader("Authorization", "Bearer " + PlayerPrefs.GetString("Token"));

            www.SetRequestHeader("deviceModel", SystemInfo.deviceModel);
            www.SetRequestHeader("deviceType", SystemInfo.deviceType.ToString());
            www.SetRequestHeader("operatingSystem", SystemInfo.operatingSystem);
            www.SetRequestHeader("deviceUniqueIdentifier", SystemInfo.deviceUniqueIdentifier);

            www.downloadHandler = new DownloadHandlerBuffer();
            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(null, null);
            }
            else
            {
                try
                {
                    ReciveData userExpirmentsData = JsonUtility.FromJson<ReciveData>(www.downloadHandler.text);
                    if (userExpirmentsData._token != null)
                    {
                        action?.Invoke(userExpirmentsData, www.downloadHandler.text);
                    }
                    else
                    {
                        action?.Invoke(null, null);
                    }
                }
                catch
                {
                    action?.Invoke(null, null);
                }

            }
        }
        /// <summary>
        /// Loads the list of school domains. The callback gets the array, or null on failure.
        /// </summary>
        public async void GetSchools(System.Action<Domains[]> action)
        {
            // Uses a fixed absolute address, not domain, so it can run before a school's domain is
            // chosen.
            UnityWebRequest www = UnityWebRequest.Get("https://labs-directory.example/api/v1/domains");

            www.downloadHandler = new DownloadHandlerBuffer();
            www.SendWebRequest();

            while (!www.isDone)
            {
                await Task.Yield();
            }

            if (www.result != UnityWebRequest.Result.Success)
            {
                action?.Invoke(null);
            }
            else
            {
                try
                {
                    DomainsData experimentData = JsonUtility.FromJson<DomainsData>(www.downloadHandler.text);
                    // An empty list is reported as null, the same as a failure. A missing domains
                    // array throws on Length and also ends in null.
                    if (experimentData.domains.Length != 0)
                    {
                        action?.Invoke(experimentData.domains);
                    }
                    else
                    {
                        action?.Invoke(null);
                    }
                }
                catch
                {
                    action?.Invoke(null);
                }

            }
        }

    }
}
