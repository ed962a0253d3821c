using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One table of listeners by event type, shared by every script. Raising an event calls each
/// listener registered at that moment.
/// </summary>
public static class GlobalEventExtensions
{
    private static readonly Dictionary<Type, List<Delegate>> s_listeners = new Dictionary<Type, List<Delegate>>();

    public static void AddEventListenerGlobal<T>(this MonoBehaviour owner, Action<T> listener)
    {
        if (!s_listeners.TryGetValue(typeof(T), out List<Delegate> listeners))
            s_listeners[typeof(T)] = listeners = new List<Delegate>();
        listeners.Add(listener);
    }

    public static void RemoveEventListenerGlobal<T>(this MonoBehaviour owner, Action<T> listener)
    {
        if (s_listeners.TryGetValue(typeof(T), out List<Delegate> listeners))
            listeners.Remove(listener);
    }

    public static void RaiseEventGlobal<T>(this MonoBehaviour owner, T e)
    {
        if (!s_listeners.TryGetValue(typeof(T), out List<Delegate> listeners))
            return;
        foreach (Action<T> listener in listeners.ToArray())
            listener(e);
    }
}
