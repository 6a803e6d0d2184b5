/*
 * Fills an object's public array field named List from XML. Each <Element> node becomes one new
 * array item. Each child node of an element sets the item's public field of the same name. Only
 * primitive and string fields get a value; fields of any other type are set to null.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;

public static class XMLUtility
{
	public static void Import( object iObject, string iXML )
	{
		XmlDocument xmlDoc = new XmlDocument();
		// External entities and DTDs are not fetched while parsing.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml( iXML );

		XmlNodeList xmlEList = xmlDoc.GetElementsByTagName("Element");
		
		System.Reflection.FieldInfo fieldInfo = iObject.GetType().GetField("List");
		Type arrayType = fieldInfo.FieldType.GetElementType();
		
		// The array is sized to the element count and replaces any earlier List contents.
		System.Array valueList = Array.CreateInstance( arrayType, xmlEList.Count );
		fieldInfo.SetValue( iObject, valueList );
		
		for( int i = 0; i < xmlEList.Count; i++)
		{
			object setClass =  System.Activator.CreateInstance( arrayType );
			
			foreach(XmlNode xmlNode in xmlEList[i])
			{
				// GetField returns null for a child name with no public field, so this line then
				// throws NullReferenceException.
				Type type = arrayType.GetField(xmlNode.Name).FieldType;
	
				object obj = createObject( type, xmlNode );
	
				System.Reflection.FieldInfo info = setClass.GetType().GetField( xmlNode.Name );
				info.SetValue( setClass, obj );
			}
			
			valueList.SetValue( setClass, i );
		}
		
		xmlDoc = null;
	}

	private static	object createObject( Type iType, XmlNode iNode )
	{
		object result = null;
		
		if( iType.IsPrimitive == true )
		{
			// Empty text leaves result null, and SetValue stores the type's default, such as 0.
			if( iNode.InnerText != string.Empty )
			{
				// Numbers are read as the data writes them, with a decimal point, in any culture.
				result = TypeDescriptor.GetConverter( iType ).ConvertFrom( null, CultureInfo.InvariantCulture, iNode.InnerText );
			}
		}
		else if( iType == typeof(string) )
		{
			result = iNode.InnerText;
		}
		
		return result;
	}
}
