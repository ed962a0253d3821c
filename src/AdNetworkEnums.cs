/// <summary>
/// Enumerations of ad networks per ad format, children-privacy options and banner positions, each
/// network enum carrying a NULL entry.
/// </summary>
public enum BannerNetwork
{
    Admob,
    NULL
}

public enum InterstitialNetwork
{
    Admob,
    NULL
}

public enum RewardedVideoNetwork
{
    Admob,
    NULL
}

public enum VideoNetwork
{
    NULL
}

public enum ChildrenPrivacy
{
    ChildDirected,
    NotChildDirected,
    NONE
}

public enum FacebookBannerPosition
{
    Top,
    Bottom
}
