using UnityEngine;
using System.Xml;


public class XmlReader {

	/**
	 * Used to load a file in xml format
	 * the file should be in a Resources folder
	 * */
	private static void loadXMLFromAssest(string fileName)
	{
		XmlDocument xmlDoc = new XmlDocument ();
		// External entities and DTD references are not fetched.
		xmlDoc.XmlResolver = null;
		TextAsset xmlTextAsset = Resources.Load<TextAsset>(fileName);
		xmlDoc.LoadXml (xmlTextAsset.text);
	}
	/**
	 * Used to read data from a xml file.
	 * loading data from the xml file
	 * */
	public static XmlNodeList loadXmlData(string fileName) {
		Debug.Log (fileName);
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.XmlResolver = null;
		TextAsset xmlTextAsset = Resources.Load<TextAsset>(fileName);
		xmlDoc.LoadXml (xmlTextAsset.text);
		//Loads the document
		XmlNodeList childNodes = xmlDoc.ChildNodes.Item(1).ChildNodes;

		return childNodes;
	}
}
