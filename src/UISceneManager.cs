/*
 * Runs the scene's menus. It listens for global game-state, stage, slipper and score events and
 * answers by swapping the main, play and game-over panels, filling stage indicators, showing
 * diamond effects and offering a post-boss ad panel. A state change is applied only after one
 * global transition duration, so the panels swap partway through the transition. Sound toggling,
 * the GameManager.openMenus counter and the Escape key share state with GameManager and the player
 * profile, and changes are written by raising a save event. Listeners are added in OnEnable and
 * removed in OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using EazyTools.SoundManager;
using GameAnalyticsSDK;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UISceneManager : MonoBehaviour
{
	private GameManager m_gameManager;
	private PlayerProfile m_playerProfile;

	[SerializeField] private EasyTween m_splashScreenHolderAnimation;

	[SerializeField] private GameObject m_exitMenuHolderUIGO;

	[SerializeField] private EasyTween m_easyTweenGlobalTransition;

	[SerializeField] private List<EasyTween> m_easyTweenMainMenuButtonsAnimation;

	[SerializeField] private GameObject m_watchAdAfterBossFightUIGO;

	#region MAIN MENU VARIABLES, AND FUNCTIONS

	[SerializeField]
	[Header("MAIN MENU VARIABLES, AND FUNCTIONS")]
	[Space(5f)]
	private GameObject m_mainMenuUIGO;

	[SerializeField] private GameObject m_playPanelGO;

	[SerializeField] private GameObject m_facebookLikeButtonGO;

	#endregion

	#region PLAY MENU VARIABLES, AND FUNCTIONS

	[SerializeField]
	[Space(10f)]
	[Header("PLAY MENU VARIABLES, AND FUNCTIONS")]
	private GameObject m_playMenuUIGO;

	[SerializeField] private GameObject m_slipperHurtGO;
	/// <summary>
	/// Set once the first slipper touch has played the tutorial animation. It is cleared in Awake
	/// and on game over, so the tutorial plays again after each game over.
	/// </summary>
	public bool m_touchedSlipperFirstTime;

	[SerializeField] private EasyTween m_tutorialAnimation;

	[SerializeField] private Image m_soundButtonImage;

	[SerializeField] private Vector3 m_bossInitialPosition, m_bossFinalPosition;

	[SerializeField] private List<Vector3> m_stageIndicatorsVectorList;

	[SerializeField] private List<GameObject> m_currentStageIndicatorGOList;

	[SerializeField] private UICurrentStageIndicatorHandler m_currentStageIndicatorHandler;

	[SerializeField] private int m_bossFinalPositionOffset;

	[SerializeField] private GameObject m_moneyImageUIGO;

	[SerializeField] private GameObject m_diamondGainedNotifyUIGO;

	/// <summary>
	/// Handle of the running indicator fill, kept so the next stage change can stop it before
	/// starting a new one.
	/// </summary>
	private Coroutine m_fillUpStageIndicatorRoutine;

	/// <summary>
	/// Looked up on every read; GetComponentInChildren checks the notify object itself before its
	/// children.
	/// </summary>
	private Image diamondFrontImage
	{
		get { return m_diamondGainedNotifyUIGO.GetComponentInChildren<Image>(); }
	}

	/// <summary>
	/// True on the first stage of each boss cycle; with bossInterval 5, stages 1, 6 and 11 qualify
	/// because 6 % 5 == 1.
	/// </summary>
	private bool m_stageAfterBoss => StageSystemManager.Instance.currentStage % StageSystemManager.Instance.bossInterval == 1;

	/// <summary>
	/// One-based position of the current stage inside its boss cycle, used minus one as an index
	/// into m_currentStageIndicatorGOList. With bossInterval 5, a boss stage gives 5, stage 7 gives
	/// 7 % 5 = 2, and stage 3, below the interval, gives 3.
	/// </summary>
	private int m_stageDividedByBossInterval
	{
		get
		{
			if (StageSystemManager.Instance.isBossStage)
				return StageSystemManager.Instance.bossInterval;
			else if (StageSystemManager.Instance.currentStage >= StageSystemManager.Instance.bossInterval)
				return StageSystemManager.Instance.currentStage % StageSystemManager.Instance.bossInterval;
			else
				return StageSystemManager.Instance.currentStage;
		}
	}


	#endregion


	#region GAME OVER MENU VARIABLES, AND FUNCTIONS

	[Header("GAME OVER MENU VARIABLES, AND FUNCTIONS")]
	[Space(10f)]
	[SerializeField]
	private GameObject m_gameOverMenuUIGO;

	[SerializeField] private List<EasyTween> m_easyTweenGameOverMenuButtonsAnimation;

	#endregion

	private void AnimateMainMenuButtons()
	{
		foreach (EasyTween buttonObject in m_easyTweenMainMenuButtonsAnimation)
		{
			buttonObject.OpenCloseObjectAnimation();
		}
	}

	/// <summary>
	/// Slides the sound knob over countDelay seconds and then flips the sound setting. When sound
	/// is off, the knob moves from zero to x = -125 and volume becomes 1; when it is on, the knob
	/// moves back to zero and volume becomes 0. The lerp fraction stays below 1 in the loop, so the
	/// assignment after it snaps to the exact end point; at 0.25 s and 60 fps the slide takes about
	/// 15 frames.
	/// </summary>
	private IEnumerator ChangeSoundOptionImageRoutine(float countDelay)
	{
		if (!GameManager.Instance.playerProfile.playerData.sfxOn)
		{
			for (float timer = 0; timer < countDelay; timer += Time.deltaTime)
			{
				m_soundButtonImage.transform.localPosition = Vector3.Lerp(Vector3.zero, new Vector3(-125, 0, 0), timer / countDelay);
				yield return null;
			}

			m_soundButtonImage.transform.localPosition = new Vector3(-125, 0, 0);
			SoundManager.globalSoundsVolume = 1f;
			GameManager.Instance.playerProfile.playerData.sfxOn = true;
		}
		else
		{
			for (float timer = 0; timer < countDelay; timer += Time.deltaTime)
			{
				m_soundButtonImage.transform.localPosition = Vector3.Lerp(new Vector3(-125, 0, 0), Vector3.zero, timer / countDelay);
				yield return null;
			}

			m_soundButtonImage.transform.localPosition = Vector3.zero;
			SoundManager.globalSoundsVolume = 0f;
			GameManager.Instance.playerProfile.playerData.sfxOn = false;
		}

		// The new sound setting is saved only after the slide ends, so a toggle interrupted by
		// deactivating this object is never saved.
		this.RaiseEventGlobal(new PlayerProfileDataEvent(PlayerProfileDataEnums.Save));
	}

	/// <summary>
	/// Same slide as ChangeSoundOptionImageRoutine, but it picks the direction from
	/// SoundManager.globalSoundsVolume instead of the saved flag and raises no save event.
	/// </summary>
	private IEnumerator InitializeSoundOptionImageRoutine(float countDelay)
	{
		if (SoundManager.globalSoundsVolume == 0f)
		{
			for (float timer = 0; timer < countDelay; timer += Time.deltaTime)
			{
				m_soundButtonImage.transform.localPosition = Vector3.Lerp(Vector3.zero, new Vector3(-125, 0, 0), timer / countDelay);
				yield return null;
			}

			m_soundButtonImage.transform.localPosition = new Vector3(-125, 0, 0);
			SoundManager.globalSoundsVolume = 1f;
			GameManager.Instance.playerProfile.playerData.sfxOn = true;
		}
		else
		{
			for (float timer = 0; timer < countDelay; timer += Time.deltaTime)
			{
				m_soundButtonImage.transform.localPosition = Vector3.Lerp(new Vector3(-125, 0, 0), Vector3.zero, timer / countDelay);
				yield return null;
			}

			m_soundButtonImage.transform.localPosition = Vector3.zero;
			SoundManager.globalSoundsVolume = 0f;
			GameManager.Instance.playerProfile.playerData.sfxOn = false;
		}
	}

	/// <summary>
	/// Places the knob instantly with no slide and no volume change: zero for sound off and x =
	/// -125 for on, the same end points the slide routines use.
	/// </summary>
	public void InitializeSoundImageUI()
	{
		if (!GameManager.Instance.playerProfile.playerData.sfxOn)
		{
			m_soundButtonImage.transform.localPosition = Vector3.zero;
		}
		else
		{
			m_soundButtonImage.transform.localPosition = new Vector3(-125, 0, 0);
		}
	}


	public void OnOptionsToggleSound()
	{
		// The saved flag and volume change only when the 0.25 s slide finishes.
		StartCoroutine(ChangeSoundOptionImageRoutine(.25f));
	}


	/// <summary>
	/// Starts the main menu button animation and requests the Playing state; the panels themselves
	/// switch later in DelayGameStateSwitchRoutine.
	/// </summary>
	public void OnPressPlayButton()
	{
		AnimateMainMenuButtons();
		this.RaiseEventGlobal(new GameStateChangeEvent(GameStateEnums.Playing));
	}

	/// <summary>
	/// GameManager.openMenus counts open option menus; Update reads it to decide whether Escape
	/// closes a menu or opens the exit menu.
	/// </summary>
	public void OnPressOptionOpenButton()
	{
		GameManager.Instance.openMenus += 1;
	}


	public void OnPressOptionBackButton()
	{
		GameManager.Instance.openMenus -= 1;
	}


	#region ExitMenu button functions

	public void OpenExitMenu()
	{
		m_exitMenuHolderUIGO.SetActive(true);
	}

	public void OnExitMenuNo()
	{
		m_exitMenuHolderUIGO.SetActive(false);
	}

	public void OnExitMenuYes()
	{
		// The save event is raised before Application.Quit is called.
		this.RaiseEventGlobal(new PlayerProfileDataEvent(PlayerProfileDataEnums.Save));
		Application.Quit();
	}

	#endregion

	/// <summary>
	/// Blanks the like button's label when the profile records that the player already liked.
	/// </summary>
	void InitializeFaceBookLikeButton()
	{
		if (GameManager.Instance.playerProfile.playerData.playerAlreadyLiked)
		{
			m_facebookLikeButtonGO.GetComponentInChildren<TextMeshProUGUI>().text = string.Empty;
		}
	}
	#region Mechanics scripts functions

	void ResetAllStageIndicator()
	{
		foreach (GameObject stageIndicator in m_currentStageIndicatorGOList)
		{
			stageIndicator.GetComponent<Image>().fillAmount = 0;
		}
	}

	/// <summary>
	/// Fills the current cycle position's indicator from 0 to 1 over countDelay seconds. It skips
	/// one frame before reading the position and recomputes the index from StageSystemManager each
	/// frame. The last line sets the fill to exactly 1, because the loop stops just below it.
	/// </summary>
	private IEnumerator FillUpStageIndicatorRoutine(float countDelay)
	{
		yield return null;
		for (float t = 0; t < countDelay; t += Time.deltaTime)
		{
			m_currentStageIndicatorGOList[m_stageDividedByBossInterval - 1].GetComponent<Image>().fillAmount =
				Mathf.Lerp(0f, 1f, t / countDelay);
			yield return null;
		}

		m_currentStageIndicatorGOList[m_stageDividedByBossInterval - 1].GetComponent<Image>().fillAmount = 1f;
	}

	/// <summary>
	/// Converts the money icon's position with ScreenToWorldPoint, stores it as the diamond target,
	/// and raises the diamond effect for DiamondManager.gainedDiamonds starting from the world
	/// origin.
	/// </summary>
	void InstantiateMoneyImage()
	{
		Vector3 uiScreenPosition = Camera.main.ScreenToWorldPoint(m_moneyImageUIGO.transform.position);
		DiamondManager.Instance.diamondTarget =uiScreenPosition;
		
		this.RaiseEventGlobal(new DiamondGainEffectEvent(DiamondManager.Instance.gainedDiamonds, Vector3.zero, uiScreenPosition));
	}

	/// <summary>
	/// On the first stage of a cycle, it clears all indicators and turns the boss animation off. It
	/// raises the after-boss event only past the first cycle, so stage 6 raises it with interval 5
	/// but stage 1 does not. A boss stage then turns the boss animation on before the new fill
	/// starts.
	/// </summary>
	private IEnumerator ChangeCurrentStageIndicatorRoutine(float countDelay)
	{
		if (m_stageDividedByBossInterval == 1)
		{
			ResetAllStageIndicator();
			m_currentStageIndicatorHandler.AfterBossStageAnimation();
			if (StageSystemManager.Instance.currentStage > StageSystemManager.Instance.bossInterval)
				this.RaiseEventGlobal(new AnimationAfterBossFightEvent());
		}

		if (StageSystemManager.Instance.isBossStage)
			m_currentStageIndicatorHandler.OnBossStageAnimation();

		// Stored so ChangeCurrentStageIndicatorState can stop this fill if the stage changes again
		// before it ends.
		m_fillUpStageIndicatorRoutine = StartCoroutine(FillUpStageIndicatorRoutine(countDelay));
		yield return null;
	}

	public void ChangeCurrentStageIndicatorState()
	{
		// Stops only a fill still running, so a sound-toggle slide, state switch or transition goes on.
		if (m_fillUpStageIndicatorRoutine != null)
			StopCoroutine(m_fillUpStageIndicatorRoutine);
		StartCoroutine(ChangeCurrentStageIndicatorRoutine(.5f));
	}

	void TutorialAnimation()
	{
		m_tutorialAnimation.OpenCloseObjectAnimation();
	}

	#endregion

	#region Game over scripts functions

	/// <summary>
	/// Calls OpenCloseObjectAnimation on every game-over button tween; it also runs when switching
	/// to the main menu.
	/// </summary>
	void AnimateGameOverMenuButtons()
	{
		foreach (EasyTween buttonObject in m_easyTweenGameOverMenuButtonsAnimation)
		{
			buttonObject.OpenCloseObjectAnimation();
		}
	}

	/// <summary>
	/// Raises the MainMenu state, whose panel swap waits one transition duration, then shows the
	/// play panel, runs the transition and main menu button animations, and saves the profile.
	/// </summary>
	public void OnPressHomeButton()
	{
		this.RaiseEventGlobal(new GameStateChangeEvent(GameStateEnums.MainMenu));
		m_playPanelGO.SetActive(true);
		GlobalTransition();
		AnimateMainMenuButtons();

		this.RaiseEventGlobal(new PlayerProfileDataEvent(PlayerProfileDataEnums.Save));
	}

	public void OnPressRestartButton()
	{
		// Restarting raises the Playing state directly and uses the same transition and save as
		// the home button.
		this.RaiseEventGlobal(new GameStateChangeEvent(GameStateEnums.Playing));
		GlobalTransition();
		AnimateGameOverMenuButtons();

		this.RaiseEventGlobal(new PlayerProfileDataEvent(PlayerProfileDataEnums.Save));
	}

	#endregion

	#region General scripts functions

	/// <summary>
	/// Calls the transition's OpenCloseObjectAnimation, waits its duration, then calls it again;
	/// DelayGameStateSwitchRoutine waits that same duration, so the panels swap between the two
	/// calls.
	/// </summary>
	private IEnumerator GlobalTransitionAnimationRoutine()
	{
		m_easyTweenGlobalTransition.OpenCloseObjectAnimation();
		yield return Yielders.Get(m_easyTweenGlobalTransition.GetAnimationDuration());
		m_easyTweenGlobalTransition.OpenCloseObjectAnimation();
	}

	public void GlobalTransition()
	{
		StartCoroutine(GlobalTransitionAnimationRoutine());
	}


	//Open URL
	/// <summary>
	/// Global Open URL
	/// </summary>
	public void GlobalOpenURL(string url)
	{
		Application.OpenURL(url);
	}

	#endregion

	#region event handler scripts functions

	/// <summary>
	/// After delay seconds, activates only the panel that matches the new state and deactivates the
	/// other two, so a state outside these three leaves all of them off. Game over and main menu
	/// also animate the game-over buttons, and game over re-arms and plays the first-touch
	/// tutorial.
	/// </summary>
	IEnumerator DelayGameStateSwitchRoutine(float delay, GameStateChangeEvent e)
	{
		yield return Yielders.Get(delay);
		m_mainMenuUIGO.SetActive(e.currentGameState == GameStateEnums.MainMenu);
		m_playMenuUIGO.SetActive(e.currentGameState == GameStateEnums.Playing);
		m_gameOverMenuUIGO.SetActive(e.currentGameState == GameStateEnums.GameOver);

		if (e.currentGameState == GameStateEnums.GameOver || e.currentGameState == GameStateEnums.MainMenu)
		{
			AnimateGameOverMenuButtons();
		}

		if (e.currentGameState == GameStateEnums.GameOver)
		{
			m_touchedSlipperFirstTime = false;
			TutorialAnimation();
		}
	}

	void DelayGameStateSwitch(GameStateChangeEvent e)
	{
		StartCoroutine(DelayGameStateSwitchRoutine(m_easyTweenGlobalTransition.GetAnimationDuration(), e));
	}


	private IEnumerator DelaySplashScreenDeactivate()
	{
		// Runs only if the splash screen is active when Awake starts it; after 2 seconds it plays
		// the splash animation.
		if (m_splashScreenHolderAnimation.rectTransform.gameObject.activeSelf)
		{
			yield return Yielders.Get(2f);
			m_splashScreenHolderAnimation.OpenCloseObjectAnimation();
		}
	}

	#endregion

	#region EventListeners

	void OnGameStateChangeEvent(GameStateChangeEvent e)
	{
		Debug.LogError(e.currentGameState);
		DelayGameStateSwitch(e);
	}

	/// <summary>
	/// Plays the tutorial animation only on the first slipper touch since Awake or the last game
	/// over.
	/// </summary>
	void OnPlayerTouchedSlipperEvent(PlayerTouchedSlipperEvent e)
	{
		if (!m_touchedSlipperFirstTime)
		{
			TutorialAnimation();
			m_touchedSlipperFirstTime = true;
		}
	}

	void OnScoreNotifyEvent(ScoreNotifyEvent e)
	{
	}

	/// <summary>
	/// Both controller initialization and stage completion restart the indicator fill for the
	/// current stage.
	/// </summary>
	void OnControllerInitializedNotifyEvent(ControllerInitializedNotifyEvent e)
	{
		ChangeCurrentStageIndicatorState();
	}

	/// <summary>
	/// After a boss, the money effect waits 1.75 s and the ad panel 3.75 s, and the panel opens
	/// only when GameManager.GetHtmlFromUri returns any text. Invoke looks methods up by name, so
	/// renaming InstantiateMoneyImage or OpenWatchAdToDoubleDiamonds breaks these calls.
	/// </summary>
	void OnStageCompleteNotifyEvent(StageCompleteNotifyEvent e)
	{
		ChangeCurrentStageIndicatorState();
		if (!StageSystemManager.Instance.isAfterBoss)
			InstantiateMoneyImage();
		else
		{
			Invoke("InstantiateMoneyImage",1.75f);
			string htmlHolder = GameManager.Instance.GetHtmlFromUri("http://google.com");
			if (htmlHolder != "")
			{
				Invoke("OpenWatchAdToDoubleDiamonds", 3.75f);
			}
		}
	}

	public void OpenWatchAdToDoubleDiamonds()
	{
		m_watchAdAfterBossFightUIGO.SetActive(true);
	}
	
	void OnSlipperMissNotifyEvent(SlipperMissNotifyEvent e)
	{
		// Fades the hurt image to full alpha over 0.1 s after a 0.25 s delay, then back to zero
		// over 0.3 s.
		m_slipperHurtGO.GetComponent<Image>().DOFade(1, .1f).SetDelay(.25f).OnComplete(() =>
		{
			m_slipperHurtGO.GetComponent<Image>().DOFade(0, .3f);
		});
	}

	#endregion

	private void Awake()
	{
		// Caches GameManager and its profile, resets the first-touch flag, starts the splash
		// countdown and updates the like button.
		m_gameManager = GameManager.Instance;

		m_playerProfile = m_gameManager.playerProfile;

		m_touchedSlipperFirstTime = false;
		StartCoroutine(DelaySplashScreenDeactivate());
		
		InitializeFaceBookLikeButton();
	}

	// Start is called before the first frame update
	void Start()
	{
		Debug.LogError("got it");
		// Sets the diamond target once at start, the same way InstantiateMoneyImage does before
		// each effect.
		Vector3 uiScreenPosition = Camera.main.ScreenToWorldPoint(m_moneyImageUIGO.transform.position);
		DiamondManager.Instance.diamondTarget = uiScreenPosition;
	}

	void Update()
	{
		// Escape always raises the back-button event. If any menu is counted open, it removes one
		// from the count; otherwise it opens the exit menu and counts it as open, so the next
		// Escape only decrements.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.RaiseEventGlobal(new GeneralBackButtonPressedEvent());
			
			if (GameManager.Instance.openMenus >= 1)
			{
				OnPressOptionBackButton();
			}
			else
			{
				OpenExitMenu();
				OnPressOptionOpenButton();
			}
		}
	}

	private void OnEnable()
	{
		// Each listener added here is removed in OnDisable with the same handler, so a disabled
		// object stops reacting and re-enabling does not add duplicates.
		this.AddEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
		this.AddEventListenerGlobal<ScoreNotifyEvent>(OnScoreNotifyEvent);
		this.AddEventListenerGlobal<PlayerTouchedSlipperEvent>(OnPlayerTouchedSlipperEvent);
		this.AddEventListenerGlobal<ControllerInitializedNotifyEvent>(OnControllerInitializedNotifyEvent);
		this.AddEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
		this.AddEventListenerGlobal<SlipperMissNotifyEvent>(OnSlipperMissNotifyEvent);
	}

	private void OnDisable()
	{
		this.RemoveEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
		this.RemoveEventListenerGlobal<ScoreNotifyEvent>(OnScoreNotifyEvent);
		this.RemoveEventListenerGlobal<PlayerTouchedSlipperEvent>(OnPlayerTouchedSlipperEvent);
		this.RemoveEventListenerGlobal<ControllerInitializedNotifyEvent>(OnControllerInitializedNotifyEvent);
		this.RemoveEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
		this.RemoveEventListenerGlobal<SlipperMissNotifyEvent>(OnSlipperMissNotifyEvent);
	}
}
