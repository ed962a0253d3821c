/*
 * Shows the level label and swaps it after each completed stage. OnEnable resets it to "LEVEL 1",
 * and a controller-initialized event fades it to white. Stage completion starts DelayText with the
 * boss-stage flag: a boss stage waits 2.5 s and then shows the boss name in red, the stage after a
 * boss waits 2.5 s and then shows the new level, and any other stage swaps at once.
 */
using DG.Tweening;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UITextLevel : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private TextMeshProUGUI m_text;

    #endregion

    #region Methods

    void OnEnable()
    {
        this.AddEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
        this.AddEventListenerGlobal<ControllerInitializedNotifyEvent>(OnControllerInitializedNotifyEvent);

        m_text.text = "LEVEL 1";
    }

    void OnDisable()
    {
        this.RemoveEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
        this.RemoveEventListenerGlobal<ControllerInitializedNotifyEvent>(OnControllerInitializedNotifyEvent);
    }

    void OnControllerInitializedNotifyEvent(ControllerInitializedNotifyEvent e)
    {
        m_text.DOColor(Color.white, 1);
    }

    IEnumerator DelayText(bool isBossStage)
    {
        if (isBossStage)
        {
            yield return Yielders.Get(2.5f);

            m_text.DOColor(new Color(1, 1, 1, 0), 0.5f).OnComplete(() =>
            {
                m_text.DOColor(new Color(1, 0, 0, 1), .5f);
                // The text changes inside OnComplete, while it is fully transparent; the "Boss "
                // prefix becomes "Boss: ".
                m_text.text = BossPatternDatabase.Instance.currentBoss.name.Replace("Boss ", "Boss: ");
            });
        }
        else if (StageSystemManager.Instance.currentStage > 1 && (StageSystemManager.Instance.currentStage % StageSystemManager.Instance.bossInterval == 1))
        {
            // Example: with bossInterval 5 and currentStage 6, 6 % 5 is 1, so the stage after a
            // boss also waits.
            yield return Yielders.Get(2.5f);

            m_text.DOColor(new Color(1, 0, 0, 0), 0.5f).OnComplete(() =>
            {
                m_text.DOColor(Color.white, .5f);
                m_text.text = "LEVEL " + StageSystemManager.Instance.currentStage.ToString();
            });
        }
        else
        {
            m_text.DOColor(new Color(1, 1, 1, 0), 0.5f).OnComplete(() =>
            {
                m_text.DOColor(Color.white, .5f);
                m_text.text = "LEVEL " + StageSystemManager.Instance.currentStage.ToString();
            });
        }
    }

    void OnStageCompleteNotifyEvent(StageCompleteNotifyEvent e)
    {
        // The boss flag is read when the event arrives, not after the delay.
        StartCoroutine(DelayText(StageSystemManager.Instance.isBossStage));
    } 

    #endregion
}
