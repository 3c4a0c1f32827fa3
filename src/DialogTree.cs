/*
 * Reads an XML dialog file from a Resources folder into a list of lines with XmlSerializer.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("DialogTree")]
public class DialogTree
{
	[XmlArray("Lines"),XmlArrayItem("Line")]
	public List<Line> lines = new List<Line>();

	public static DialogTree Load( string path)
	{
		// The path is relative to Resources/Dialog and has no extension, such as "fase1".
		TextAsset _xml = Resources.Load<TextAsset>("Dialog/"+path);

		XmlSerializer serializer = new XmlSerializer(typeof(DialogTree));

		StringReader reader = new StringReader(_xml.text);
		DialogTree dialogs = serializer.Deserialize(reader) as DialogTree;
		reader.Close();

		return dialogs;
	}

}
