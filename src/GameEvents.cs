/*
 * Each class is matched by its exact type in the listener table of GlobalEventExtensions, so a
 * listener of one event never hears another. The constructors only copy their arguments into
 * public fields for listeners to read. Most events carry nothing.
 */
using UnityEngine;

/// <summary>
/// The game's events, raised and heard through the global event bus. Events with no fields only
/// tell that something happened.
/// </summary>
public class StageCompleteRequestEvent { }

public class StageCompleteNotifyEvent { }

public class GameStateChangeEvent
{
    /// <summary>
    /// GameManager stores this as its current state, and ScoreManager resets the score on Playing
    /// and checks the high score on GameOver.
    /// </summary>
    public GameStateEnums currentGameState;

    public GameStateChangeEvent(GameStateEnums currentGameState) { this.currentGameState = currentGameState; }
}

public class SlipperTriedNotifyEvent { }

public class ControllerInitializedNotifyEvent { }

public class PlayerProfileDataEvent
{
    /// <summary>
    /// PlayerProfile writes its data to disk on Save and rereads the file on Load; it ignores any
    /// other value.
    /// </summary>
    public PlayerProfileDataEnums profileAction;

    public PlayerProfileDataEvent(PlayerProfileDataEnums profileAction) { this.profileAction = profileAction; }
}

public class ShopActionNotifyEvent
{
    /// <summary>
    /// ShopManager.Buy raises Cannot when the diamonds fall short; otherwise it raises Buy and then
    /// Use, both with the same slipper.
    /// </summary>
    public ShopActionEnums shopAction;
    public Slipper slipper;

    public ShopActionNotifyEvent(ShopActionEnums shopAction, Slipper slipper)
    {
        this.shopAction = shopAction;
        this.slipper = slipper;
    }
}

public class DiamondParticleEffectHitEvent { }

public class DiamondGainNotifyEvent { }

public class DiamondGainEffectEvent
{
    public int diamondAmount;
    public Vector3 effectOrigin;
    public Vector3 effectTarget;

    public DiamondGainEffectEvent(int diamondAmount, Vector3 effectOrigin, Vector3 effectTarget)
    {
        this.diamondAmount = diamondAmount;
        this.effectOrigin = effectOrigin;
        this.effectTarget = effectTarget;
    }
}

public class AnimationAfterBossFightEvent { }

public class AnimationBeforeBossFightEvent { }

public class CameraShakeEvent { }

public class PlayerTouchedSlipperEvent { }

public class ScoreNotifyEvent { }

public class SlipperMissNotifyEvent { }

public class GeneralBackButtonPressedEvent { }

public class SlipperCanThrowNotifyEvent
{
    public bool canThrow;

    public SlipperCanThrowNotifyEvent(bool canThrow) { this.canThrow = canThrow; }
}

public class SlipperLaunchNotifyEvent { }

/// <summary>
/// Each one raised adds a point in ScoreManager, which then raises ScoreNotifyEvent.
/// </summary>
public class CanHitNotifyEvent { }

public class CanPatternSpawnEvent { }

public class CanHitBoundEvent { }

public class SlipperReturnedEvent { }
