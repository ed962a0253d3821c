/*
 * Play button handler that asks all listeners to enter the Playing state.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayButtonSC : MonoBehaviour
{
	public void OnPlayButtonClicked()
	{
		this.RaiseEventGlobal(new GameStateChangeEvent(GameStateEnums.Playing));
	}
}
