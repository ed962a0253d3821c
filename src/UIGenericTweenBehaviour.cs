/*
 * On enable, it can fade an Image or TextMeshProUGUI from transparent up to m_fadeValue, and it
 * plays one punch tween chosen by m_tweenAnimationEnums on the transform. Each tween uses the
 * serialized strength, duration, vibration, elasticity, loop count and a random delay. On disable,
 * it finishes and kills the transform tweens and puts back the position, rotation and scale
 * captured in Start, so each enable punches from the same pose.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIGenericTweenBehaviour : MonoBehaviour
{
	[SerializeField] private TweenAnimationEnums m_tweenAnimationEnums;

	[SerializeField] private bool m_shouldFade;

	/// <summary>
	/// Passed to SetLoops; DOTween treats -1 as infinite looping.
	/// </summary>
	[SerializeField] [Range(-1, 10)] private int m_amountOfLoops;

	private Vector3 m_initialTransformPosition;

	private Quaternion m_initialTransformRotation;

	private Vector3 m_initialTransformScale;

	[SerializeField] private Vector3 m_punchStrength;

	[SerializeField] private float m_tweenDuration;

	[SerializeField] [Range(0, 10)] private int m_tweenVibration;

	[SerializeField] [Range(0, 1)] private float m_tweenElasticity;

	[SerializeField] private float m_minDelay;

	[SerializeField] private float m_maxDelay;


	[SerializeField] private float m_fadeValue;

	[SerializeField] private float m_fadeDuration;

	/// <summary>
	/// Re-rolled on every read, so the fade and the punch tween each get their own random delay
	/// between m_minDelay and m_maxDelay.
	/// </summary>
	private float m_tweenDelay => Random.Range(m_minDelay, m_maxDelay);

	void Start()
	{
		m_initialTransformPosition = transform.position;
		m_initialTransformRotation = transform.rotation;
		m_initialTransformScale = transform.localScale;
	}

	void OnEnable()
	{
		if (m_shouldFade)
		{
			// Uses an Image if one is attached and otherwise expects a TextMeshProUGUI. Alpha is
			// set to 0 at once, so the fade starts from transparent.
			if (GetComponent<Image>())
			{
				GetComponent<Image>().DOFade(0, 0);
				FadeTween();
			}
			else
			{
				GetComponent<TextMeshProUGUI>().DOFade(0, 0);
				FadeTween();
			}
		}

		switch (m_tweenAnimationEnums)
		{
			case TweenAnimationEnums.PunchPosition:
				PunchPositionTween();
				break;
			case TweenAnimationEnums.PunchRotate:
				PunchRotateTween();
				break;
			case TweenAnimationEnums.PunchScale:
				PunchScaleTween();
				break;
		}
	}

	void OnDisable()
	{
		// Completes the transform tweens before killing them, then overwrites the result with the
		// captured pose.
		transform.DOKill(true);

		transform.position = m_initialTransformPosition;
		transform.rotation = m_initialTransformRotation;
		transform.localScale = m_initialTransformScale;
	}

	public void PunchScaleTween()
	{
		gameObject.transform.DOPunchScale(m_punchStrength, m_tweenDuration, m_tweenVibration, m_tweenElasticity)
			.SetDelay(m_tweenDelay).SetLoops(m_amountOfLoops);
	}

	public void PunchRotateTween()
	{
		gameObject.transform
			.DOPunchRotation(m_punchStrength, m_tweenDuration, m_tweenVibration, m_tweenElasticity)
			.SetDelay(m_tweenDelay).SetLoops(m_amountOfLoops);
	}

	public void PunchPositionTween()
	{
		gameObject.transform
			.DOPunchPosition(m_punchStrength, m_tweenDuration, m_tweenVibration, m_tweenElasticity)
			.SetDelay(m_tweenDelay).SetLoops(m_amountOfLoops);
	}

	public void FadeTween()
	{
		if (GetComponent<Image>())
		{
			GetComponent<Image>().DOFade(m_fadeValue, m_fadeDuration).SetDelay(m_tweenDelay);
		}
		else
		{
			GetComponent<TextMeshProUGUI>().DOFade(m_fadeValue, m_fadeDuration).SetDelay(m_tweenDelay);
		}
	}
}
