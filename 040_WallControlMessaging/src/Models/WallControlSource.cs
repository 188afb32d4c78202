using System;
using System.Xml.Serialization;

namespace WallControlMessaging.Models
{
	/// <summary>
	/// Wall Control Source Model.
	/// </summary>
	[Serializable]
	[XmlRoot(ElementName = "wcsource")]
    public class WallControlSource
	{
		public WallControlSource(string sourceId, string sourceName)
		{
			Id = sourceId;
			Name = sourceName;
		}

		public WallControlSource()
		{
		}

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		[XmlAttribute(AttributeName = "id")]
		public string Id
        {
            get;
            set;
        }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		[XmlAttribute(AttributeName = "name")]
		public string Name
        {
            get;
            set;
        }
    }
}
