using UnityEngine;

/// <summary>
/// A manager that the scene holds once, reached through Instance from the moment it wakes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = (T)this;
    }
}
