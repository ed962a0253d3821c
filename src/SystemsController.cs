using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using DG.Tweening;

public class SystemsController : MonoBehaviour
{
    private void OnEnable()
    {
        this.AddEventListenerGlobal<StageCompleteRequestEvent>(OnStageCompleteRequestEvent);
        this.AddEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
        this.AddEventListenerGlobal<SlipperTriedNotifyEvent>(OnSlipperTriedNotifyEvent);
    }
    private void OnDisable()
    {
        this.RemoveEventListenerGlobal<StageCompleteRequestEvent>(OnStageCompleteRequestEvent);
        this.RemoveEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
        this.RemoveEventListenerGlobal<SlipperTriedNotifyEvent>(OnSlipperTriedNotifyEvent);
    }
    void Start()
    {
        ShopManager.Instance.Initialize();
    }
    private void OnSlipperTriedNotifyEvent(SlipperTriedNotifyEvent e)
    {
        StartCoroutine(EvaluateTries());
    }
    IEnumerator DelayBeforeReport()
    {
        yield return Yielders.Get(0.1f);

        // Report Leaderboard if Player is connected
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.ReportScore
            (
                GameManager.Instance.playerProfile.playerData.playerHighScore,
                "YOUR_LEADERBOARD_ID_MOST_SCORE",
                (bool success) =>
                {
#if LETTERBOX_DEBUG
                    Debug.Log("report score successfully");
#endif
                }
            );

            PlayGamesPlatform.Instance.ReportScore
            (
                GameManager.Instance.playerProfile.playerData.playerHighStage,
                "YOUR_LEADERBOARD_ID_STRONG_ROASTER",
                (bool success) =>
                {
#if LETTERBOX_DEBUG
                    Debug.Log("report score successfully");
#endif
                }
            );
        }

        yield break;
    }
    private void OnGameStateChangeEvent(GameStateChangeEvent e)
    {
        if(e.currentGameState == GameStateEnums.Playing)
        {
            StopAllCoroutines(); //stop other's coroutine, to prevent any kind of alter on performance
            StageSystemManager.Instance.Initialize(1);
            DifficultyManager.Instance.Initialize();
            CanPatternDatabase.Instance.UpdatePattern();
            SpinnerPatternDatabase.Instance.UpdatePattern();
            SlipperTriesManager.Instance.UpdateTries();

            this.RaiseEventGlobal(new ControllerInitializedNotifyEvent());
        }

        if(e.currentGameState == GameStateEnums.GameOver)
        {
            CustomAdManager.Instance.InterstitialAttempt();
            StartCoroutine(DelayBeforeReport());
        }
    }

    private void OnStageCompleteRequestEvent(StageCompleteRequestEvent e)
    {
        StopAllCoroutines(); //stop other's coroutine, to prevent any kind of alter on performance

        DiamondManager.Instance.IncreaseDiamondOnEndStage();
        if (StageSystemManager.Instance.isBossStage && !GameManager.Instance.playerProfile.playerData.bossesDefeated.Contains(BossPatternDatabase.Instance.currentBoss.id))
        {
            GameManager.Instance.playerProfile.playerData.bossesDefeated.Add(BossPatternDatabase.Instance.currentBoss.id);

            List<Recipe> recipes = RecipeDatabase.Instance.GetAvailableRarityRecipes(BossPatternDatabase.Instance.currentBoss.rarity);

            if(recipes.Count > 0)
            {
                Recipe recipeToAdd = recipes[Random.Range(0, recipes.Count)];
                GameManager.Instance.playerProfile.playerData.recipesOwned.Add(recipeToAdd.id);
            }

            this.RaiseEventGlobal(new PlayerProfileDataEvent(PlayerProfileDataEnums.Save));
        }

        StageSystemManager.Instance.UpdateStage();
        DifficultyManager.Instance.UpdateDifficulty();
        if(StageSystemManager.Instance.isBossStage)
        {
            BossPatternDatabase.Instance.UpdateBoss();
        }
        CanPatternDatabase.Instance.UpdatePattern();
        SpinnerPatternDatabase.Instance.UpdatePattern();
        SlipperTriesManager.Instance.UpdateTries();
        this.RaiseEventGlobal(new StageCompleteNotifyEvent());
    }

    [ContextMenu("Stage Complete")]
    public void StageComplete()
    {
        this.RaiseEventGlobal(new StageCompleteRequestEvent());
    }

    IEnumerator EvaluateTries()
    {
        yield return Yielders.Get(0.1f);
        if (GameManager.Instance.currentGameState == GameStateEnums.Playing)
        {
            SlipperTriesManager.Instance.DecreaseTries();
            if (SlipperTriesManager.Instance.currentTries <= 0 && GameManager.Instance.currentGameState != GameStateEnums.GameOver)
            {
                this.RaiseEventGlobal(new GameStateChangeEvent(GameStateEnums.GameOver));
            }
        }
    }
}
