/*
 * Singleton base whose Import fills the subclass's List field from the XML asset; Export returns
 * false.
 */
using UnityEngine;

public abstract class XMLSingleton<T> : SingletonMonoBehaviour<T>, IXMLImport where T : XMLSingleton<T>
{
	public TextAsset XML;

	public bool Import( ) 
	{
		XMLUtility.Import( this, XML.text ); 
		return true;
	}

	public bool Export( ) 
	{
		return false;
	}
}
