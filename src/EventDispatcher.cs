/*
 * Keeps one combined delegate per event name in a static dictionary. AddListener and
 * RemoveListener combine a delegate into, or take it out of, the entry for a name. Notify looks up
 * the entry and casts it to the Action type that matches its own arguments. A listener therefore
 * runs only when its argument types match the notify's exactly, and an unknown name or a type
 * mismatch does nothing.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// This passes events by name to their listeners, with up to two typed arguments.
/// </summary>
public static class EventDispatcher
{
    private static Dictionary<string, Delegate> s_listeners = new Dictionary<string, Delegate>();

    public static void AddListener(string eventName, Action listener)
    {
        Add(eventName, listener);
    }

    public static void AddListener<T>(string eventName, Action<T> listener)
    {
        Add(eventName, listener);
    }

    public static void AddListener<T1, T2>(string eventName, Action<T1, T2> listener)
    {
        Add(eventName, listener);
    }

    public static void RemoveListener(string eventName, Action listener)
    {
        Remove(eventName, listener);
    }

    public static void RemoveListener<T>(string eventName, Action<T> listener)
    {
        Remove(eventName, listener);
    }

    public static void RemoveListener<T1, T2>(string eventName, Action<T1, T2> listener)
    {
        Remove(eventName, listener);
    }

    public static void Notify(string eventName)
    {
        (Get(eventName) as Action)?.Invoke();
    }

    public static void Notify<T>(string eventName, T arg)
    {
        (Get(eventName) as Action<T>)?.Invoke(arg);
    }

    public static void Notify<T1, T2>(string eventName, T1 arg1, T2 arg2)
    {
        (Get(eventName) as Action<T1, T2>)?.Invoke(arg1, arg2);
    }

    private static void Add(string eventName, Delegate listener)
    {
        // When nothing is stored yet, Combine with null returns the listener itself. Adding the
        // same listener twice makes it run twice, and a listener of a different delegate type
        // under the same name makes Combine throw.
        s_listeners[eventName] = Delegate.Combine(Get(eventName), listener);
    }

    private static void Remove(string eventName, Delegate listener)
    {
        // Removing the last listener leaves the name in the dictionary with a null value, which
        // Notify treats as having no listeners.
        s_listeners[eventName] = Delegate.Remove(Get(eventName), listener);
    }

    private static Delegate Get(string eventName)
    {
        Delegate listeners;
        s_listeners.TryGetValue(eventName, out listeners);
        return listeners;
    }
}
