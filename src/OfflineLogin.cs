/*
 * Handles offline-mode sign-in for a Unity scene. It posts the typed credentials to a login
 * endpoint and, if several schools come back, lets the user pick one and posts a second request.
 * It then stores the returned school, domain and tokens in PlayerPrefs. The experiment panel opens
 * only after the offline JWT passes local checks: RS256 header, offline_access flag, device id
 * equal to this install's id, exp not reached, and an RSA-SHA256 signature checked against a PEM
 * public key loaded from Resources. On Start, a stored offline token is checked again so the user
 * can reach the experiment panel without a network request. An exit popup holds back every quit
 * request until the user confirms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using TMPro;

/// <summary>
/// Every panel and text reference is null-checked where it is used, so an unassigned inspector
/// field is skipped rather than throwing.
/// </summary>
public class OfflineLogin : MonoBehaviour
{
    /// <summary>
    /// First-step endpoint. Its reply either completes login, lists several schools (type
    /// "multiple") for the second step, or reports an error.
    /// </summary>
    private const string LOGIN_URL = "https://jusoorlabs.com/api/v1/main-login";
    /// <summary>
    /// Second-step endpoint, called by Login2 with the credentials and school code carried in the
    /// chosen SchoolDomain entry.
    /// </summary>
    private const string LOGIN2_URL = "https://jusoorlabs.com/api/v1/main-login2";

    /// <summary>
    /// These are PlayerPrefs keys. DEVICE_ID_KEY is also the form field name in both requests, and
    /// SCHOOL_KEY is the school field name in the second request.
    /// </summary>
    private const string DEVICE_ID_KEY = "device_id";
    private const string SCHOOL_KEY = "school";
    private const string DOMAIN_KEY = "domain";
    private const string TOKEN_KEY = "token";
    /// <summary>
    /// Holds the JWT that CheckSavedLogin checks again on Start; deleting it sends the user back to
    /// the login form.
    /// </summary>
    private const string OFFLINE_TOKEN_KEY = "offline_token";
    /// <summary>
    /// Stored as DateTime.UtcNow.Ticks in text form, not as Unix seconds like the token's exp.
    /// </summary>
    private const string LOGIN_TIME_KEY = "login_time";

    // حفظ بيانات الدخول لتذكرها بعد الخروج
    private const string USERNAME_KEY = "saved_username";
    /// <summary>
    /// SaveCredentials deletes this key on every save, while LoadSavedCredentials and
    /// GetSavedPassword read it and get an empty string when it is absent.
    /// </summary>
    private const string PASSWORD_KEY = "saved_password";

    /// <summary>
    /// Path relative to a Resources folder and without extension, as Resources.Load expects; the
    /// asset must hold the PEM public key text.
    /// </summary>
    private const string PUBLIC_KEY_RESOURCE_PATH = "Security/offline_jwt_public";

    [Header("Login UI")]
    public TMP_InputField usernameInput;
    public TMP_InputField passwordInput;

    [Header("Multiple Schools")]
    public GameObject schoolPanel;
    public TMP_Dropdown schoolDropdown;

    [Header("Panels")]
    public GameObject loginPanel;
    public GameObject loadingPanel;
    public GameObject experimentPanel;
    public GameObject errorPanel;

    [Header("Error Message")]
    public TMP_Text errorMessage;

    [Header("Exit Popup")]
    [Tooltip("Popup GameObject الخاص بتأكيد الخروج")]
    public GameObject exitPopup;

    [Tooltip("ExperimentMenu الموجود في المشهد")]
    public ExperimentMenu experimentMenu;

    [Tooltip("عنوان Popup")]
    public TMP_Text exitTitleText;

    [Tooltip("رسالة Popup")]
    public TMP_Text exitMessageText;

    [Tooltip("نص زر Cancel")]
    public TMP_Text exitCancelText;

    [Tooltip("نص زر Exit")]
    public TMP_Text exitConfirmText;

    /// <summary>
    /// Per-install identifier set in Start. It is posted with each login and must equal the token's
    /// device_id claim.
    /// </summary>
    private string deviceId;
    /// <summary>
    /// Set only by ConfirmExit, so the quit request it triggers passes OnWantsToQuit instead of
    /// reopening the popup.
    /// </summary>
    private bool allowQuit = false;

    /// <summary>
    /// Filled by HandleMultipleSchools in dropdown order, so a dropdown index maps directly to an
    /// entry here.
    /// </summary>
    List<SchoolDomain> schools = new List<SchoolDomain>();

    /// <summary>
    /// deviceId must be set before CheckSavedLogin runs, because token verification compares the
    /// token's claim against it.
    /// </summary>
    void Start()
    {
        deviceId = GetDeviceId();

        SetInitialUI();
        LoadSavedCredentials();

        if (exitPopup != null)
        {
            exitPopup.SetActive(false);
        }

        StartCoroutine(CheckSavedLogin());
    }

    void OnEnable()
    {
        // Unity يستدعي هذه الدالة عند محاولة إغلاق التطبيق.
        // إذا كان Popup موجودًا، سنمنع الإغلاق ونعرض الرسالة.
        Application.wantsToQuit += OnWantsToQuit;
    }

    /// <summary>
    /// Unsubscribing pairs with OnEnable, so a disabled or destroyed component no longer blocks
    /// quitting.
    /// </summary>
    void OnDisable()
    {
        Application.wantsToQuit -= OnWantsToQuit;
    }

    bool OnWantsToQuit()
    {
        // إذا كان allowQuit = true فهذا يعني أن ConfirmExit()
        // هي التي طلبت الإغلاق بالفعل، فلا نعرض Popup مرة أخرى.
        if (allowQuit)
        {
            // Returning false from a wantsToQuit handler cancels the quit, so a quit attempt only
            // goes through once allowQuit is true.
            return true;
        }

        // وقت تشغيل النسخة العادية
        ShowExitPopup();

        // منع الإغلاق مؤقتًا
        return false;
    }

    /// <summary>
    /// Starting layout: the login panel is shown and the other panels are hidden.
    /// </summary>
    void SetInitialUI()
    {
        if (loginPanel != null)
            loginPanel.SetActive(true);

        if (experimentPanel != null)
            experimentPanel.SetActive(false);

        if (schoolPanel != null)
            schoolPanel.SetActive(false);

        if (errorPanel != null)
            errorPanel.SetActive(false);

        if (loadingPanel != null)
            loadingPanel.SetActive(false);
    }

    // مهم: هذه الدالة تحمل اسم المستخدم بعد الخروج لأنه محفوظ محليًا؛ الرقم السري لا يُحفظ
    void LoadSavedCredentials()
    {
        if (usernameInput != null)
        {
            // A missing key falls back to an empty string, which clears the field.
            usernameInput.text = PlayerPrefs.GetString(USERNAME_KEY, "");
        }

        if (passwordInput != null)
        {
            passwordInput.text = PlayerPrefs.GetString(PASSWORD_KEY, "");
        }

        Debug.Log("Saved username loaded.");
    }

    /// <summary>
    /// Stores the trimmed username and removes any stored password. It runs before the first
    /// request is sent, so the name is kept even when that login fails, and runs again after
    /// success.
    /// </summary>
    void SaveCredentials()
    {
        string username = "";

        if (usernameInput != null)
        {
            username = usernameInput.text.Trim();
        }

        PlayerPrefs.SetString(USERNAME_KEY, username);
        PlayerPrefs.DeleteKey(PASSWORD_KEY);
        PlayerPrefs.Save();

        Debug.Log("Username saved.");
    }

    IEnumerator CheckSavedLogin()
    {
        // An absent key yields an empty string, which leaves the login form in place.
        string savedOfflineToken = PlayerPrefs.GetString(OFFLINE_TOKEN_KEY, "");

        if (string.IsNullOrEmpty(savedOfflineToken))
        {
            Debug.Log("No saved offline token. Login required.");
            yield break;
        }

        // The checks finish before the first yield, so a stored token opens the experiment panel
        // in the same frame; an invalid one is removed along with the other session keys, while
        // the username stays.
        if (VerifyOfflineToken(savedOfflineToken))
        {
            Debug.Log("Saved offline token is valid.");
            OpenExperimentPanel();
        }
        else
        {
            Debug.Log("Saved offline token is invalid or expired.");
            ClearSavedLogin();
        }

        yield return null;
    }

    public void StartLogin()
    {
        // Login has to run as a coroutine because it yields while the web request is in flight.
        StartCoroutine(Login());
    }

    IEnumerator Login()
    {
        // The username is trimmed but the password is sent as typed, with any surrounding spaces
        // kept.
        string username = "";
        string password = "";

        if (usernameInput != null)
            username = usernameInput.text.Trim();

        if (passwordInput != null)
            password = passwordInput.text;

        // Validation comes before anything is saved or sent: an empty username or password shows
        // an error and stops.
        if (string.IsNullOrEmpty(username))
        {
            ShowError("Please enter username.");
            yield break;
        }

        if (string.IsNullOrEmpty(password))
        {
            ShowError("Please enter password.");
            yield break;
        }

        SaveCredentials();
        ShowLoading();

        // The request is posted as form data. type marks it as an offline-mode login, and the
        // device id ties the returned token to this install.
        WWWForm form = new WWWForm();
        form.AddField("username", username);
        form.AddField("password", password);
        form.AddField("type", "offline_mode");
        form.AddField(DEVICE_ID_KEY, deviceId);
        form.AddField("device_type", GetDeviceType());

        using (UnityWebRequest request = UnityWebRequest.Post(LOGIN_URL, form))
        {
            yield return request.SendWebRequest();

            string responseText = request.downloadHandler.text;

            Debug.Log("Main Login Status: " + request.responseCode);

            // Any result other than Success, including an HTTP error status, stops here with the
            // request's error text, and the body is not parsed.
            if (request.result != UnityWebRequest.Result.Success)
            {
                ShowError("Connection error: " + request.error);
                yield break;
            }

            LoginResponse response = null;

            // JsonUtility throws on malformed JSON, and that case gets the same message as a null
            // result.
            try
            {
                response = JsonUtility.FromJson<LoginResponse>(responseText);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                ShowError("Invalid server response.");
                yield break;
            }

            if (response == null)
            {
                ShowError("Invalid server response.");
                yield break;
            }

            // Outcomes are checked in order: success, then a school choice, then disabled offline
            // mode, then a generic failure with the server message or a default text.
            if (response.status && response.code == "LOGIN_SUCCESS")
            {
                HandleLoginSuccess(response);
                yield break;
            }

            if (response.status && response.type == "multiple")
            {
                HandleMultipleSchools(response);
                yield break;
            }

            if (!response.status && response.code == "FEATURE_DISABLED")
            {
                ShowError(string.IsNullOrEmpty(response.message) ? "Offline mode is not enabled." : response.message);
                yield break;
            }

            ShowError(string.IsNullOrEmpty(response.message) ? "Login failed." : response.message);
        }
    }

    /// <summary>
    /// Rebuilds the school list and dropdown from the reply and shows the school panel next to the
    /// login panel. The list is cleared first so entries from an earlier reply do not linger. If
    /// the reply has no domains, the list stays empty and an error is shown.
    /// </summary>
    void HandleMultipleSchools(LoginResponse response)
    {
        if (loadingPanel != null)
            loadingPanel.SetActive(false);

        schools.Clear();

        if (response.domains == null || response.domains.Length == 0)
        {
            ShowError("No schools available.");
            return;
        }

        foreach (var domain in response.domains)
        {
            schools.Add(domain);
        }

        if (schoolDropdown == null)
        {
            ShowError("School dropdown is not assigned.");
            return;
        }

        schoolDropdown.ClearOptions();

        List<string> names = new List<string>();

        foreach (var school in schools)
        {
            // Falls back to the school code when the display name is empty.
            string displayName = string.IsNullOrEmpty(school.name) ? school.school : school.name;
            names.Add(displayName);
        }

        schoolDropdown.AddOptions(names);

        // Old listeners are removed first so repeated replies do not stack handlers that start
        // several Login2 coroutines for one selection.
        schoolDropdown.onValueChanged.RemoveAllListeners();

        schoolDropdown.onValueChanged.AddListener(
            delegate {
                OnSchoolSelected(schoolDropdown.value);
            }
        );

        if (loginPanel != null)
            loginPanel.SetActive(true);

        if (errorPanel != null)
            errorPanel.SetActive(false);

        if (schoolPanel != null)
            schoolPanel.SetActive(true);
    }

    public void OnSchoolSelected(int index)
    {
        // Indices outside the current list, for example after the list was cleared, are ignored.
        if (index < 0 || index >= schools.Count)
            return;

        SchoolDomain selectedSchool = schools[index];

        Debug.Log("Selected School: " + selectedSchool.name);

        StartCoroutine(Login2(selectedSchool));
    }

    /// <summary>
    /// Second step: posts the username, password and school code from the chosen entry rather than
    /// from the input fields. Only LOGIN_SUCCESS counts as success here; any other reply, including
    /// another school list, shows the server message or a default error.
    /// </summary>
    IEnumerator Login2(SchoolDomain selectedSchool)
    {
        // حسب طلبك: لا نغير الصفحة الأولى أثناء اختيار السكول
        // فقط نخفي panel اختيار السكول ونعرض الصفحة الحالية أو Loading
        if (schoolPanel != null)
            schoolPanel.SetActive(false);

        ShowLoading();

        WWWForm form = new WWWForm();

        form.AddField("username", selectedSchool.username);
        // This password comes from the server's school entry, not from the password field.
        form.AddField("password", selectedSchool.password);
        form.AddField(SCHOOL_KEY, selectedSchool.school);
        form.AddField("type", "offline_mode");
        form.AddField(DEVICE_ID_KEY, deviceId);
        form.AddField("device_type", GetDeviceType());

        using (UnityWebRequest request = UnityWebRequest.Post(LOGIN2_URL, form))
        {
            yield return request.SendWebRequest();

            string responseText = request.downloadHandler.text;

            Debug.Log("Main Login2 Status: " + request.responseCode);

            if (request.result != UnityWebRequest.Result.Success)
            {
                ShowError("Connection error: " + request.error);
                yield break;
            }

            LoginResponse response = null;

            try
            {
                response = JsonUtility.FromJson<LoginResponse>(responseText);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                ShowError("Invalid server response.");
                yield break;
            }

            if (response == null)
            {
                ShowError("Invalid server response.");
                yield break;
            }

            if (response.status && response.code == "LOGIN_SUCCESS")
            {
                HandleLoginSuccess(response);
                yield break;
            }

            ShowError(string.IsNullOrEmpty(response.message) ? "Login failed." : response.message);
        }
    }

    /// <summary>
    /// Saves the returned school, domain, tokens and login time before checking the offline token;
    /// an empty value leaves the earlier stored value in place. If the offline token is missing,
    /// the stored data stays but the experiment panel does not open. If verification fails,
    /// ClearSavedLogin removes the session keys.
    /// </summary>
    void HandleLoginSuccess(LoginResponse response)
    {
        Debug.Log("LOGIN SUCCESS");

        if (response.data == null)
        {
            ShowError("Login succeeded but no login data was returned.");
            return;
        }

        if (!string.IsNullOrEmpty(response.data.school))
            PlayerPrefs.SetString(SCHOOL_KEY, response.data.school);

        if (!string.IsNullOrEmpty(response.data.domain))
            PlayerPrefs.SetString(DOMAIN_KEY, response.data.domain);

        if (!string.IsNullOrEmpty(response.data.token))
            PlayerPrefs.SetString(TOKEN_KEY, response.data.token);

        if (!string.IsNullOrEmpty(response.data.offline_token))
            PlayerPrefs.SetString(OFFLINE_TOKEN_KEY, response.data.offline_token);

        // Ticks count 100-nanosecond intervals, a different unit from the Unix seconds used for
        // exp.
        PlayerPrefs.SetString(
            LOGIN_TIME_KEY,
            DateTime.UtcNow.Ticks.ToString()
        );

        // Saves the username from the input field again; on the Login2 path the field still holds
        // the name typed for the first step.
        SaveCredentials();

        PlayerPrefs.Save();

        if (string.IsNullOrEmpty(response.data.offline_token))
        {
            ShowError("Server did not return offline token.");
            return;
        }

        bool isValid = VerifyOfflineToken(response.data.offline_token);

        if (!isValid)
        {
            ClearSavedLogin();
            ShowError("Offline token verification failed.");
            return;
        }

        OpenExperimentPanel();
    }

     /// <summary>
     /// Returns true only when every check passes, in this order: three parts, alg RS256,
     /// offline_access true, matching device_id, exp later than now, public key present, valid
     /// signature. Any exception, such as bad Base64 or JSON, is caught and gives false.
     /// </summary>
     bool VerifyOfflineToken(string jwt)
    {
        try
        {
            if (string.IsNullOrEmpty(jwt))
            {
                Debug.LogError("JWT ERROR: Token is empty.");
                return false;
            }

            // A compact JWT is header.payload.signature, each part Base64Url-encoded; two dots are
            // needed for exactly three parts.
            string[] parts = jwt.Split('.');

            if (parts.Length != 3)
            {
                Debug.LogError("JWT ERROR: Invalid JWT format. Parts = " + parts.Length);
                return false;
            }

            string encodedHeader = parts[0];
            string encodedPayload = parts[1];
            string encodedSignature = parts[2];

            string headerJson = DecodeBase64Url(encodedHeader);
            string payloadJson = DecodeBase64Url(encodedPayload);

            Debug.Log("JWT Header: " + headerJson);
            Debug.Log("JWT Payload: " + payloadJson);

            // JsonUtility maps JSON keys to fields by exact name, so the header must use the key
            // alg.
            JwtHeader header = JsonUtility.FromJson<JwtHeader>(headerJson);

            if (header == null)
            {
                Debug.LogError("JWT ERROR: Cannot parse header.");
                return false;
            }

            if (header.alg != "RS256")
            {
                Debug.LogError("JWT ERROR: Algorithm is " + header.alg + " instead of RS256.");
                return false;
            }

            OfflineTokenPayload payload =
                JsonUtility.FromJson<OfflineTokenPayload>(payloadJson);

            if (payload == null)
            {
                Debug.LogError("JWT ERROR: Cannot parse payload.");
                return false;
            }

            Debug.Log("JWT School: " + payload.school);
            Debug.Log("JWT Device ID: " + payload.device_id);
            Debug.Log("Local Device ID: " + deviceId);
            Debug.Log("JWT Device Type: " + payload.device_type);
            Debug.Log("JWT Offline Access: " + payload.offline_access);
            Debug.Log("JWT Exp: " + payload.exp);

            if (!payload.offline_access)
            {
                Debug.LogError("JWT ERROR: offline_access = false");
                return false;
            }

            // The comparison is exact and case-sensitive, so a token issued for another install's
            // GUID fails.
            if (payload.device_id != deviceId)
            {
                Debug.LogError("JWT ERROR: Device ID mismatch.");
                return false;
            }

            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

            Debug.Log("Current Unix Time: " + now);

            // exp is in Unix seconds, and a token whose exp equals the current second already
            // counts as expired: with exp 1700 and now 1700, this returns false.
            if (payload.exp <= now)
            {
                Debug.LogError("JWT ERROR: Token expired.");
                return false;
            }

            string publicKey = LoadPublicKey();

            if (string.IsNullOrEmpty(publicKey))
            {
                Debug.LogError("JWT ERROR: Public key not found.");
                return false;
            }

            // The signature is checked over the encoded header and payload as they appear in the
            // token, not over the decoded JSON.
            bool signatureValid =
                VerifyRS256Signature(
                    encodedHeader,
                    encodedPayload,
                    encodedSignature,
                    publicKey
                );

            if (!signatureValid)
            {
                Debug.LogError("JWT ERROR: RSA signature verification FAILED.");
                return false;
            }

            Debug.Log("JWT SUCCESS: Offline token verified successfully.");

            return true;
        }
        catch (Exception e)
        {
            Debug.LogError("JWT EXCEPTION: " + e);
            return false;
        }
    }

    /// <summary>
    /// RS256 means PKCS#1 v1.5 padding with SHA-256. The signed bytes are the text header + "." +
    /// payload, and the signature segment is Base64Url-decoded to raw bytes. Any parse or import
    /// exception is logged and returns false.
    /// </summary>
    bool VerifyRS256Signature(
        string encodedHeader,
        string encodedPayload,
        string encodedSignature,
        string pem)
    {
        try
        {
            byte[] message =
                Encoding.UTF8.GetBytes(encodedHeader + "." + encodedPayload);

            byte[] signature =
                Base64UrlDecode(encodedSignature);

            RSAParameters parameters =
                ParsePublicKey(pem);

            using (RSA rsa = RSA.Create())
            {
                rsa.ImportParameters(parameters);

                return rsa.VerifyData(
                    message,
                    signature,
                    HashAlgorithmName.SHA256,
                    RSASignaturePadding.Pkcs1
                );
            }
        }
        catch (Exception e)
        {
            Debug.LogError("RSA verification error: " + e.Message);
            return false;
        }
    }

    /// <summary>
    /// Removes the BEGIN/END PUBLIC KEY armour lines, carriage returns, newlines and spaces to
    /// leave the Base64 body, then decodes it to DER. A key with another armour label keeps that
    /// text and fails Base64 decoding.
    /// </summary>
    RSAParameters ParsePublicKey(string pem)
    {
        if (string.IsNullOrEmpty(pem))
        {
            throw new Exception("Public key is empty.");
        }

        string cleanedPem = pem;

        cleanedPem =
            cleanedPem.Replace("-----BEGIN PUBLIC KEY-----", "");

        cleanedPem =
            cleanedPem.Replace("-----END PUBLIC KEY-----", "");

        cleanedPem =
            cleanedPem.Replace("\r", "");

        cleanedPem =
            cleanedPem.Replace("\n", "");

        cleanedPem =
            cleanedPem.Replace(" ", "");

        cleanedPem =
            cleanedPem.Trim();

        byte[] der =
            Convert.FromBase64String(cleanedPem);

        return ParseSubjectPublicKeyInfo(der);
    }

    /// <summary>
    /// Walks the DER structure SEQUENCE { SEQUENCE algorithm, BIT STRING { SEQUENCE { INTEGER
    /// modulus, INTEGER exponent } } } by hand. position moves past each tag and length, so the
    /// reads must follow this nesting exactly.
    /// </summary>
    RSAParameters ParseSubjectPublicKeyInfo(byte[] der)
    {
        int position = 0;

        ReadAsn1Tag(der, ref position, 0x30);
        ReadAsn1Length(der, ref position);

        ReadAsn1Tag(der, ref position, 0x30);
        int algorithmLength = ReadAsn1Length(der, ref position);
        // The algorithm identifier is skipped by its length without being read or checked.
        position += algorithmLength;

        ReadAsn1Tag(der, ref position, 0x03);
        ReadAsn1Length(der, ref position);

        // Skips the BIT STRING's leading unused-bits count byte, which comes before the embedded
        // RSA key sequence.
        position += 1;

        ReadAsn1Tag(der, ref position, 0x30);
        ReadAsn1Length(der, ref position);

        ReadAsn1Tag(der, ref position, 0x02);
        int modulusLength = ReadAsn1Length(der, ref position);

        byte[] modulus = new byte[modulusLength];
        // If a declared length runs past the end of the array, BlockCopy throws and
        // VerifyRS256Signature returns false.
        Buffer.BlockCopy(der, position, modulus, 0, modulusLength);
        position += modulusLength;

        // A DER INTEGER gets a 0x00 prefix when its top bit is set, to keep it positive.
        // RSAParameters wants the unsigned value, so a 2048-bit modulus read as 257 bytes is
        // trimmed to 256.
        if (modulus.Length > 0 && modulus[0] == 0x00)
        {
            byte[] trimmedModulus =
                new byte[modulus.Length - 1];

            Buffer.BlockCopy(
                modulus,
                1,
                trimmedModulus,
                0,
                trimmedModulus.Length
            );

            modulus = trimmedModulus;
        }

        ReadAsn1Tag(der, ref position, 0x02);
        int exponentLength = ReadAsn1Length(der, ref position);

        byte[] exponent = new byte[exponentLength];
        // The exponent is copied as read, with no leading-zero trimming.
        Buffer.BlockCopy(der, position, exponent, 0, exponentLength);

        return new RSAParameters
        {
            Modulus = modulus,
            Exponent = exponent
        };
    }

    /// <summary>
    /// Reads one byte and requires it to equal the expected tag: 0x30 for SEQUENCE, 0x03 for BIT
    /// STRING, 0x02 for INTEGER.
    /// </summary>
    void ReadAsn1Tag(byte[] data, ref int position, byte expectedTag)
    {
        if (position >= data.Length)
        {
            throw new Exception("Invalid ASN.1 data.");
        }

        byte tag = data[position++];

        if (tag != expectedTag)
        {
            throw new Exception("Unexpected ASN.1 tag: " + tag.ToString("X2"));
        }
    }

    /// <summary>
    /// In short form, a byte below 0x80 is the length itself. In long form, the low seven bits say
    /// how many big-endian bytes follow. For example, 0x82 0x01 0x0F reads two bytes and returns
    /// 0x010F, which is 271. A count of zero or more than four throws.
    /// </summary>
    int ReadAsn1Length(byte[] data, ref int position)
    {
        if (position >= data.Length)
        {
            throw new Exception("Invalid ASN.1 length.");
        }

        int lengthByte = data[position++];

        if ((lengthByte & 0x80) == 0)
        {
            return lengthByte;
        }

        int lengthBytes = lengthByte & 0x7F;

        if (lengthBytes == 0 || lengthBytes > 4)
        {
            throw new Exception("Invalid ASN.1 length.");
        }

        int length = 0;

        for (int i = 0; i < lengthBytes; i++)
        {
            if (position >= data.Length)
            {
                throw new Exception("Invalid ASN.1 data.");
            }

            length = (length << 8) | data[position++];
        }

        return length;
    }

    /// <summary>
    /// Returns an empty string when the asset is missing, which VerifyOfflineToken treats as a
    /// failure.
    /// </summary>
    string LoadPublicKey()
    {
        TextAsset keyAsset =
            Resources.Load<TextAsset>(PUBLIC_KEY_RESOURCE_PATH);

        if (keyAsset == null)
        {
            Debug.LogError("PUBLIC KEY NOT FOUND!");
            Debug.LogError("Resources path expected: Security/offline_jwt_public");
            return "";
        }

        Debug.Log("PUBLIC KEY LOADED SUCCESSFULLY!");
        Debug.Log("Public Key Length: " + keyAsset.text.Length);

        return keyAsset.text;
    }

    string DecodeBase64Url(string value)
    {
        byte[] bytes = Base64UrlDecode(value);
        return Encoding.UTF8.GetString(bytes);
    }

    byte[] Base64UrlDecode(string value)
    {
        // Maps the URL-safe alphabet back to standard Base64 and restores the '=' padding that JWT
        // segments leave out. A remainder of 2 gets two '=' and a remainder of 3 gets one, so a
        // 22-character segment becomes 24. A remainder of 1 cannot come from any byte count and
        // throws.
        string normal =
            value.Replace('-', '+').Replace('_', '/');

        switch (normal.Length % 4)
        {
            case 2:
                normal += "==";
                break;

            case 3:
                normal += "=";
                break;

            case 1:
                throw new FormatException("Invalid Base64Url string.");
        }

        return Convert.FromBase64String(normal);
    }

    /// <summary>
    /// Hides every other panel so that only the experiment panel is shown.
    /// </summary>
    void OpenExperimentPanel()
    {
        if (loadingPanel != null)
            loadingPanel.SetActive(false);

        if (loginPanel != null)
            loginPanel.SetActive(false);

        if (schoolPanel != null)
            schoolPanel.SetActive(false);

        if (errorPanel != null)
            errorPanel.SetActive(false);

        if (experimentPanel != null)
            experimentPanel.SetActive(true);
    }

    /// <summary>
    /// The login panel stays visible under the loading panel while a request runs.
    /// </summary>
    void ShowLoading()
    {
        if (loadingPanel != null)
            loadingPanel.SetActive(true);

        if (loginPanel != null)
            loginPanel.SetActive(true);

        if (schoolPanel != null)
            schoolPanel.SetActive(false);

        if (errorPanel != null)
            errorPanel.SetActive(false);

        if (experimentPanel != null)
            experimentPanel.SetActive(false);
    }

    /// <summary>
    /// Failed login steps end here: loading and the other panels are hidden, the message is set,
    /// and the error panel is shown over the login panel.
    /// </summary>
    void ShowError(string message)
    {
        if (loadingPanel != null)
            loadingPanel.SetActive(false);

        if (experimentPanel != null)
            experimentPanel.SetActive(false);

        if (schoolPanel != null)
            schoolPanel.SetActive(false);

        if (loginPanel != null)
            loginPanel.SetActive(true);

        if (errorMessage != null)
            errorMessage.text = message;

        if (errorPanel != null)
            errorPanel.SetActive(true);

        Debug.LogError("LOGIN FAILED: " + message);
    }

    // الخروج لا يمسح اسم المستخدم؛ فقط يمسح token/offline_token
    // وبالتالي يعود المستخدم لصفحة الدخول مع اسم المستخدم موجودًا
    public void Logout()
    {
        Debug.Log("Logout...");

        // Only the session keys are removed; the device id and username remain, so the form comes
        // back with the name filled in.
        ClearSavedLogin();

        if (experimentPanel != null)
            experimentPanel.SetActive(false);

        if (schoolPanel != null)
            schoolPanel.SetActive(false);

        if (loadingPanel != null)
            loadingPanel.SetActive(false);

        if (errorPanel != null)
            errorPanel.SetActive(false);

        if (loginPanel != null)
            loginPanel.SetActive(true);

        // هذا السطر يخليهم يظهرون بعد الخروج مباشرة أيضًا
        LoadSavedCredentials();

        Debug.Log("Logout completed. Username remains saved.");
    }

    /// <summary>
    /// Deletes the session keys only. device_id stays, so the next token is issued for the same
    /// install, and the saved username stays too.
    /// </summary>
    void ClearSavedLogin()
    {
        PlayerPrefs.DeleteKey(SCHOOL_KEY);
        PlayerPrefs.DeleteKey(DOMAIN_KEY);
        PlayerPrefs.DeleteKey(TOKEN_KEY);
        PlayerPrefs.DeleteKey(OFFLINE_TOKEN_KEY);
        PlayerPrefs.DeleteKey(LOGIN_TIME_KEY);

        // لا نحذف USERNAME_KEY
        // لأنك تريد تذكر رقم المستخدم بعد الخروج والدخول؛ الرقم السري لا يُحفظ.

        PlayerPrefs.Save();
    }

    string GetDeviceId()
    {
        // A random GUID is created on first run and stored. Later runs reuse it, so it changes
        // only if PlayerPrefs are wiped, after which stored tokens no longer match.
        string id = PlayerPrefs.GetString(DEVICE_ID_KEY, "");

        if (string.IsNullOrEmpty(id))
        {
            id = Guid.NewGuid().ToString();

            PlayerPrefs.SetString(DEVICE_ID_KEY, id);
            PlayerPrefs.Save();

            Debug.Log("New Device ID created.");
        }

        return id;
    }

    string GetDeviceType()
    {
        // Fixed value sent as device_type in both requests.
        return "desktop";
    }

    // ============================================
    // Public Getter Methods
    // ============================================

    public string GetSavedToken()
    {
        // Readers for other components; each returns an empty string when its key is absent.
        return PlayerPrefs.GetString(TOKEN_KEY, "");
    }

    public string GetSavedOfflineToken()
    {
        return PlayerPrefs.GetString(OFFLINE_TOKEN_KEY, "");
    }

    public string GetSavedSchool()
    {
        return PlayerPrefs.GetString(SCHOOL_KEY, "");
    }

    public string GetSavedDomain()
    {
        return PlayerPrefs.GetString(DOMAIN_KEY, "");
    }

    public string GetSavedDeviceId()
    {
        return PlayerPrefs.GetString(DEVICE_ID_KEY, "");
    }

    public string GetSavedUsername()
    {
        return PlayerPrefs.GetString(USERNAME_KEY, "");
    }

    public string GetSavedPassword()
    {
        return PlayerPrefs.GetString(PASSWORD_KEY, "");
    }

    // ============================================
    // زر Login داخل صفحة الدخول
    // ============================================
    public void LoginButton()
    {
        StartLogin();
    }

    // ============================================
    // زر Exit داخل صفحة الدخول
    // زر Exit الأساسي في الصفحة نفسها يعرض Popup تأكيد فقط.
    // لا يغلق التطبيق مباشرة.
    // ============================================
    public void ExitApp()
    {
        ShowExitPopup();
    }

    void ShowExitPopup()
    {
        // Texts are refreshed before each showing so they follow the current language.
        UpdateExitPopupLanguage();

        if (exitPopup != null)
        {
            exitPopup.SetActive(true);
        }
        else
        {
            Debug.LogWarning("Exit Popup is not assigned.");
        }
    }

    void UpdateExitPopupLanguage()
    {
        // Defaults to Arabic when no ExperimentMenu is assigned; otherwise it uses that menu's
        // isArabic flag at the moment the popup opens.
        bool arabic = true;

        if (experimentMenu != null)
        {
            arabic = experimentMenu.isArabic;
        }

        if (arabic)
        {
            if (exitTitleText != null)
            {
                exitTitleText.text = "هل تريد إغلاق التطبيق؟";
            }

            if (exitMessageText != null)
            {
                exitMessageText.text = "هل أنت متأكد أنك تريد إغلاق التطبيق؟";
            }

            if (exitCancelText != null)
            {
                exitCancelText.text = "إلغاء";
            }

            if (exitConfirmText != null)
            {
                exitConfirmText.text = "إغلاق";
            }
        }
        else
        {
            if (exitTitleText != null)
            {
                exitTitleText.text = "Do you want to exit?";
            }

            if (exitMessageText != null)
            {
                exitMessageText.text = "Are you sure you want to close the application?";
            }

            if (exitCancelText != null)
            {
                exitCancelText.text = "Cancel";
            }

            if (exitConfirmText != null)
            {
                exitConfirmText.text = "Exit";
            }
        }
    }

    // زر Cancel داخل Popup الخروج
    public void CancelExit()
    {
        // Only hides the popup; allowQuit stays false, so the next quit attempt shows the popup
        // again.
        if (exitPopup != null)
        {
            exitPopup.SetActive(false);
        }

        Debug.Log("Exit cancelled.");
    }

    // زر Exit داخل Popup الخروج
    public void ConfirmExit()
    {
        Debug.Log("Exit confirmed.");

        // Must be set before Application.Quit, because Quit raises wantsToQuit and OnWantsToQuit
        // would otherwise cancel it again.
        allowQuit = true;

        if (exitPopup != null)
        {
            exitPopup.SetActive(false);
        }

        Application.Quit();
    }
}

/// <summary>
/// JsonUtility fills this from replies of both endpoints, and field names must match the JSON keys
/// exactly. status is false when absent. data is read on success and domains when type is
/// "multiple".
/// </summary>
[Serializable]
public class LoginResponse
{
    public bool status;
    public string code;
    public string message;
    public string type;
    public LoginData data;
    public SchoolDomain[] domains;
}

[Serializable]
public class LoginData
{
    public string school;
    public string domain;
    public string token;
    public DeviceData device;
    public string offline_token;
}

/// <summary>
/// Parsed as part of the login data; OfflineLogin does not read it.
/// </summary>
[Serializable]
public class DeviceData
{
    public string device_id;
    public string device_type;
    public string status;
    public string expires_at;
}

/// <summary>
/// One selectable school; Login2 posts the username and password held here.
/// </summary>
[Serializable]
public class SchoolDomain
{
    public string school;
    public string name;
    public string username;
    public string password;
}

/// <summary>
/// Claims of the offline JWT. exp is in Unix seconds and is compared with the current time, and
/// device_id and offline_access are checked as well. school, device_type and exp are also logged,
/// while iss, sub and iat are not read here.
/// </summary>
[Serializable]
public class OfflineTokenPayload
{
    public string iss;
    public long sub;
    public string school;
    public string device_id;
    public string device_type;
    public bool offline_access;
    public long iat;
    public long exp;
}

/// <summary>
/// Only alg is checked, and it must be RS256; typ is parsed but not read.
/// </summary>
[Serializable]
public class JwtHeader
{
    public string alg;
    public string typ;
}
