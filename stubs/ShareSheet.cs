// Stand-in for the platform's share sheet: shares nothing, records each text in shared.
using System.Collections.Generic;
using UnityEngine;

public static class ShareSheet
{
    public static readonly List<string> shared = new List<string>();

    public static void Share(string text)
    {
        shared.Add(text);
        Debug.Log("[share] " + text);
    }
}
