/*
 * Shared game enums for rarity, tweens, profile actions, game states and shop actions, plus two
 * serializable structs holding enable and disable audio clips.
 */
using UnityEngine;

public enum RarityEnums
{
    Common, Rare, Legendary,
    /// <summary>
    /// _COUNT sits last, so its integer value equals the number of real entries, here 3.
    /// </summary>
    _COUNT
}

public enum TweenAnimationEnums
{
    PunchScale, PunchRotate, PunchPosition,
    ShakeScale, ShakeRotate, ShakePosition,
    Fade,
    _COUNT
}


public enum PlayerProfileDataEnums
{
    Save,Load,
    _COUNT
}

public enum GameStateEnums
{
    MainMenu, Playing, GameOver,
    COUNT,
}

[System.Serializable]
public struct OnEnableBehaviour
{
    public AudioClip m_audioClipEnable;
}
[System.Serializable]
public struct OnDisableBehaviour
{
    public AudioClip m_audioClipDisable;
}


public enum ShopActionEnums
{
    Buy,
    Use,
    Cannot,

    _COUNT
}

public enum SlipperRarity
{
    Common, Rare,
    _COUNT
}
