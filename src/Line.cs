/*
 * A dialog line: name and audio are XML attributes, and text is a child element.
 */
using System.Xml;
using System.Xml.Serialization;

public class Line
{
	[XmlAttribute("name")]
	public string name;

	[XmlAttribute("audio")]
	public string audio;

	[XmlElement("Text")]
	public string text;
}
