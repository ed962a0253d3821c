// Stands in for the game code that is not part of this project (the slipper, cans, boss and
// camera): it prints the events that only that code listens to, so that a typed session sees them.
using System;
using UnityEngine;

public class OutsideCode : MonoBehaviour
{
    void OnEnable()
    {
        this.AddEventListenerGlobal<SlipperCanThrowNotifyEvent>(OnSlipperCanThrowNotifyEvent);
        this.AddEventListenerGlobal<AnimationAfterBossFightEvent>(Print);
        this.AddEventListenerGlobal<AnimationBeforeBossFightEvent>(Print);
        this.AddEventListenerGlobal<CameraShakeEvent>(Print);
        this.AddEventListenerGlobal<GeneralBackButtonPressedEvent>(Print);
    }

    void OnDisable()
    {
        this.RemoveEventListenerGlobal<SlipperCanThrowNotifyEvent>(OnSlipperCanThrowNotifyEvent);
        this.RemoveEventListenerGlobal<AnimationAfterBossFightEvent>(Print);
        this.RemoveEventListenerGlobal<AnimationBeforeBossFightEvent>(Print);
        this.RemoveEventListenerGlobal<CameraShakeEvent>(Print);
        this.RemoveEventListenerGlobal<GeneralBackButtonPressedEvent>(Print);
    }

    void OnSlipperCanThrowNotifyEvent(SlipperCanThrowNotifyEvent e) => Console.WriteLine("event: SlipperCanThrowNotifyEvent " + e.canThrow);

    void Print(object e) => Console.WriteLine("event: " + e.GetType().Name);
}
