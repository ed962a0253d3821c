using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cached WaitForSeconds for each length, so coroutines don't allocate a new one each time.
/// </summary>
public static class Yielders
{
    private static readonly Dictionary<float, WaitForSeconds> s_waits = new Dictionary<float, WaitForSeconds>();

    public static WaitForSeconds Get(float seconds)
    {
        if (!s_waits.TryGetValue(seconds, out WaitForSeconds wait))
            s_waits[seconds] = wait = new WaitForSeconds(seconds);
        return wait;
    }
}
