/*
 * Two light objects: Start turns red on and inverts blue's starting state, and change inverts
 * both.
 */
using UnityEngine;

public class St043Signal : MonoBehaviour {
    public GameObject _sigRed;
    public GameObject _sigBlue;

    public void change() {
        _sigRed.SetActive(!_sigRed.activeSelf);
        _sigBlue.SetActive(!_sigBlue.activeSelf);
    }
	void Start () {
        _sigRed.SetActive(false);
        change();
	}
}
