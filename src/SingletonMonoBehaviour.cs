using UnityEngine;

/// <summary>
/// One instance of T for the whole run: GetInstance finds it in the scene or makes a new
/// GameObject carrying it, keeps it across scene loads and initializes it once (Import first for
/// an IXMLImport, then Initialize).
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T mInstance;

	private bool mWasInitialized = false;

	public static T GetInstance()
	{
		if(mInstance == null) {
			mInstance = FindObjectOfType<T>();
			if(mInstance == null) {
				GameObject aObject = new GameObject(typeof(T).Name);
				mInstance = aObject.AddComponent<T>();
			}
		}
		SingletonMonoBehaviour<T> aSingleton = mInstance as SingletonMonoBehaviour<T>;
		if(aSingleton != null && !aSingleton.mWasInitialized) {
			// Set first, so an Initialize that reaches GetInstance again is not run twice.
			aSingleton.mWasInitialized = true;
			DontDestroyOnLoad(aSingleton.gameObject);
			IXMLImport aImport = aSingleton as IXMLImport;
			if(aImport != null) {
				aImport.Import();
			}
			aSingleton.Initialize();
		}
		return mInstance;
	}

	protected virtual void Initialize()
	{
	}
}
