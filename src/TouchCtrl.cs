/*
 * Casts a ray from a camera to find the collider under the pointer, then forwards a hit object to
 * a receiver through SendMessage. The overloads fill in Camera.main or the mouse position when
 * these are left out.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class TouchCtrl : MonoBehaviour {

	public GameObject _RecvObject;
	public string _RecvMethod = string.Empty;
	public string _DefaultName = "SceneCtrl";
	public Camera _ActionCamera;

	protected Vector3 mDefaultScale;

	// Use this for initialization
	public virtual void Start () {
	
	}

    //pPositionが未入力ならば入力位置になる
	public GameObject getTouchGameObject(Vector3 pPosition)
	{
		return getTouchGameObject(Camera.main, pPosition);
	}
	public GameObject getTouchGameObject()
	{
		return getTouchGameObject(Camera.main, Vector3.zero);
	}
	
	public GameObject getTouchGameObject(Camera pCamera)
	{
		return getTouchGameObject(pCamera, Vector3.zero);
	}
	public GameObject getTouchGameObject(Camera pCamera, Vector3 pPosition)
	{
		Ray ray;
		// A zero vector means no position was given, so the mouse position is used instead.
		if(pPosition == Vector3.zero)
			ray = pCamera.ScreenPointToRay(Input.mousePosition);
		else
			ray = pCamera.ScreenPointToRay(pPosition);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(ray, out hit, 10000))
		{
			return hit.collider.gameObject;
		}

		return null;
	}
	
	public void sendMessageButtonController(GameObject pRecvObject, GameObject pValue)
	{
		// With no method name set, the first hit object's name is stored and reused for every
		// later call: a button named Play sends actionPlay.
		if(_RecvMethod.Length == 0)
			_RecvMethod = pValue.name;
        pRecvObject.SendMessage("action" + _RecvMethod, pValue, SendMessageOptions.DontRequireReceiver);
	}
}
