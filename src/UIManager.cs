/*
 * Shows and hides the panels by switching the active flag of the GameObject each field holds, and
 * changes nothing else. The fields must be set before any call, as the scene does once every panel
 * exists, or the call fails on null.
 */
using UnityEngine;

/// <summary>
/// Shows and hides the game's panels.
/// </summary>
public class UIManager : MonoBehaviour {
	public static UIManager instance;
	public GameObject _PanelMenu;
	public GameObject _PanelChallenges;
	public GameObject _PanelStat;
	public GameObject _PanelStore;
	public GameObject _PanelOverGame;
	public GameObject _PanelSaveMe;

	void Awake () {
		UIManager.instance = this;
	}

	public void ShowPopupMenu() {
		_PanelMenu.SetActive(true);
	}

	public void HidePopupMenu() {
		_PanelMenu.SetActive(false);
	}

	public void HidePopupPaneChallenges() {
		_PanelChallenges.SetActive(false);
	}

	public void HidePopupPanelStat() {
		_PanelStat.SetActive(false);
	}

	public void HidePopupStore() {
		_PanelStore.SetActive(false);
	}

	public void ShowPopupPanelOverGame() {
		_PanelOverGame.SetActive(true);
	}

	public void ShowPaneSaveMe() {
		_PanelSaveMe.SetActive(true);
	}

	public void HidePaneSaveMe() {
		_PanelSaveMe.SetActive(false);
	}
}
