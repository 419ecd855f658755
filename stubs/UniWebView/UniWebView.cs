// Stand-in for the UniWebView plug-in (a web page shown in a view over the app). It is not the plug-in:
// no browser runs here and no page is fetched; it keeps the page asked for, the header fields sent with it
// and whether the view is shown.
using System.Collections.Generic;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    readonly Dictionary<string, string> headers = new Dictionary<string, string>();
    string url;
    bool shown;

    public void Load(string url)
    {
        this.url = url;
    }

    /// <summary>A header sent with each page the view loads; a null value takes it away.</summary>
    public void SetHeaderField(string key, string value)
    {
        if (value == null)
            headers.Remove(key);
        else
            headers[key] = value;
    }

    public bool Show()
    {
        shown = true;
        return true;
    }

    public bool Hide()
    {
        shown = false;
        return true;
    }
}
