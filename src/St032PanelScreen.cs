/*
 * Checks the nine St032Panel objects together. Callers pass one child index per panel and get true
 * only if each panel has that child active.
 */
using UnityEngine;

public class St032PanelScreen : MonoBehaviour {
	public St032Panel[] _panels = new St032Panel[9];

	public int _d_screenNo;

	/// <summary>
	/// Editor helper that shows child _d_screenNo in every panel.
	/// </summary>
	[ContextMenu("set")]
	public void set() {
		for (int i = 0; i < _panels.Length; i++) {
			for (int j = 0; j < _panels[i]._list.Count; j++) {
				_panels[i]._list[j].SetActive(j == _d_screenNo);
			}
		}
	}

	public bool checkScreenNo(int iScreenNo) {
		for (int i = 0; i < _panels.Length; i++) {
			if (!_panels[i]._list[iScreenNo].activeSelf) return false;
		}
		return true;
	}

	public bool checkPanelNo(int[] iPanelNos) {
		// Arrays of any other length are rejected with a log message instead of being checked.
		if (iPanelNos.Length != 9) {
			Debug.Log("no match length");
			return false;
		}
		for (int i = 0; i < _panels.Length; i++) {
			if (!_panels[i]._list[iPanelNos[i]].activeSelf) return false;
		}
		return true;
	}

	/// <summary>
	/// Performs the same test as checkPanelNo.
	/// </summary>
	public bool checkClear(int[] iPanelNos) {
		if (iPanelNos.Length != 9) {
			Debug.Log("no match length");
			return false;
		}
		for (int i = 0; i < _panels.Length; i++) {
			if (!_panels[i]._list[iPanelNos[i]].activeSelf) return false;
		}
		return true;
	}
}
