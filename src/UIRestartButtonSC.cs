/*
 * When the restart button is clicked, raises a global switch to the MainMenu game state.
 */
using EazyTools.SoundManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIRestartButtonSC : MonoBehaviour
{
	public void OnRestartButtonClicked()
	{
		this.RaiseEventGlobal(new GameStateChangeEvent(GameStateEnums.MainMenu));
	}
}
