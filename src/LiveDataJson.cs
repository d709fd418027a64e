/*
 * Holds deserialized live data: a version string and keyed changelog lists.
 */
using System.Collections.Generic;

public class LiveDataJson
{
    public string version;
    public Dictionary<string, List<string>> changelog;
}
