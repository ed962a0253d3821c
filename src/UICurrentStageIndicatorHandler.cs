/*
 * Sets the indicator Animator's IsBoss flag for boss stages and raises the global before-boss and
 * camera-shake events when its public methods are called.
 */
using UnityEngine;

public class UICurrentStageIndicatorHandler : MonoBehaviour
{
	[SerializeField] private Animator m_currentScoreIndicatorHandlerAnimator;

	/// <summary>
	/// Replaces the serialized Animator with the one on this same object.
	/// </summary>
	private void Awake() => m_currentScoreIndicatorHandlerAnimator = GetComponent<Animator>();

	public void OnBossStageAnimation()
	{
		Debug.LogError("boss");
		m_currentScoreIndicatorHandlerAnimator.SetBool("IsBoss", true);
	}

	public void BeforeBossSpawnEvent()
	{
		// Raises the event only while StageSystemManager reports a boss stage.
		if (StageSystemManager.Instance.isBossStage)
			this.RaiseEventGlobal(new AnimationBeforeBossFightEvent());
	}

	public void AfterBossStageAnimation()
	{
		m_currentScoreIndicatorHandlerAnimator.SetBool("IsBoss", false);
	}

	public void ResetBossStageAnimation()
	{
		m_currentScoreIndicatorHandlerAnimator.SetBool("IsBoss", false);
	}

	public void ShakeCameraEvent()
	{
		this.RaiseEventGlobal(new CameraShakeEvent());
	}
}
