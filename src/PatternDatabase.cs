using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of pattern objects; the one for the current difficulty is shown, the last one once the
/// difficulty passes the list.
/// </summary>
public class PatternDatabase<T> : Singleton<T> where T : PatternDatabase<T>
{
    [SerializeField] private List<GameObject> m_patterns;

    private GameObject m_currentPattern;

    public virtual void UpdatePattern()
    {
        if (m_currentPattern)
            m_currentPattern.SetActive(false);

        m_currentPattern = m_patterns[Mathf.Min(DifficultyManager.Instance.currentDifficulty, m_patterns.Count - 1)];
        m_currentPattern.SetActive(true);
    }
}
