/*
 * Shows a rewarded video ad and, only when it plays to the end, spawns and credits diamonds
 * through the linked UIButtonExtraDiamonds. On enable, the button is made interactable only if
 * fetching a web page returns non-empty content, which serves as a connectivity check.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UIButtonWatchAd : MonoBehaviour
{
    [SerializeField]
    private UIButtonExtraDiamonds m_UIButtonExtraDiamonds;
    [SerializeField]
    private Button m_button;

    private void Awake()
    {
        // Falls back to components on the same GameObject when none are assigned in the inspector.
        if (!m_UIButtonExtraDiamonds)
        {
            m_UIButtonExtraDiamonds = GetComponent<UIButtonExtraDiamonds>();
        }

        if (!m_button)
        {
            m_button = GetComponent<Button>();
        }
    }

    private void OnEnable()
    {
        string html = GameManager.Instance.GetHtmlFromUri("http://google.com");
        if (html != string.Empty)
        {
            m_button.interactable = true;
        }
        else
        {
            m_button.interactable = false;
        }
    }

    public void WatchAd()
    {
        ShowRewardedAd();
        // Logged as an error even though the ad may not have shown; the reward happens in
        // HandleShowResult.
        Debug.LogError("WATCHED AD");
    }

    public void ShowDefaultAd()
    {
        if (!Advertisement.IsReady())
        {
            Debug.Log("Ads not ready for default placement");
            return;
        }

        Advertisement.Show();
    }

    public void ShowRewardedAd()
    {
        // Returns without feedback to the player when the placement is not ready.
        if (!Advertisement.IsReady("rewardedVideo"))
        {
            Debug.Log(string.Format("Ads not ready for placement '{0}'", "rewardedVideo"));
            return;
        }

        // The result arrives later through HandleShowResult, not from this call.
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                m_UIButtonExtraDiamonds.InstantiateDiamondsWatchAd();
                m_UIButtonExtraDiamonds.GainDiamondsWatchAd();
                break;
            // Skipped and Failed give no reward.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
