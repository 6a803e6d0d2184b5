using UnityEngine;

/// <summary>
/// One toggleable grid cell carrying the value _num; _isOn drives whether _on is shown, and Start
/// turns it off.
/// </summary>
public class St047Num : MonoBehaviour {
    public int _num = 1;
    public GameObject _on;
    public bool _isOn = false;

	void Start () {
        reset();
	}
	
    public void change() {
        _isOn = !_isOn;
        _on.SetActive(_isOn);
    }

    public void reset() {
        _isOn = false;
        _on.SetActive(false);
    }
}
