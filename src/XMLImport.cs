/*
 * Meets IXMLImport with Import and Export that both return true without reading XML.
 */
using UnityEngine;

public class XMLImport : MonoBehaviour, IXMLImport
{
	public TextAsset XML;

	public bool Import( ) 
	{
		return true;
	}

	public bool Export( ) 
	{
		return true;
	}
}
