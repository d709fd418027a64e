/*
 * Supplies English interface text from a key-to-string table; each property reads its own key
 * through GetValue.
 */
using System;
using System.Collections.Generic;

public class CustomEnglish : ICustomMessages {

    /// <summary>
    /// Keys must stay identical to the Portuguese table.
    /// </summary>
    Dictionary<string, string> values = new Dictionary<string, string>()
    {
        {"StatSpeed","Download Speed"},
        {"StatProgress","Download Progress"},
        {"StatTime","Elapsed Time"},
        {"Play","Play"},
        {"Error","Error"},
        {"Running","Running"},
        {"FetchingLiveData","Fetching Live Data..."}
    };

    public string GetValue(string key) {
        // Throws KeyNotFoundException for an unknown key; FetchingLiveData has no property and is
        // reachable only through this method.
        return values[key];
    }

    public string StatSpeed { get { return GetValue("StatSpeed"); } }
    public string StatProgress { get { return GetValue("StatProgress"); } }
    public string StatTime { get { return GetValue("StatTime"); } }
    public string Play { get { return GetValue("Play"); } }
    public string Error { get { return GetValue("Error"); } }
    public string Running { get { return GetValue("Running"); } }
} 
