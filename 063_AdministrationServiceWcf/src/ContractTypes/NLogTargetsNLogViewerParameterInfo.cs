namespace Administration.Service.Wcf.ContractTypes {


	/// <remarks />
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = "NLog.Targets.NLogViewerParameterInfo", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
	[System.Xml.Serialization.XmlRootAttribute("NLog.Targets.NLogViewerParameterInfo", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.SerializableAttribute()]
	public class NLogTargetsNLogViewerParameterInfo
	{
		private object[] itemsField;

		private string layoutField;

		private string nameField;

		private bool includeEmptyValueField;

		private bool includeEmptyValueFieldSpecified;

		/// <remarks />
		[System.Xml.Serialization.XmlElementAttribute("includeEmptyValue", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("layout", typeof(Layout))]
		[System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
		public object[] Items
		{
			get
			{
				return this.itemsField;
			}
			set
			{
				this.itemsField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string layout
		{
			get
			{
				return this.layoutField;
			}
			set
			{
				this.layoutField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool includeEmptyValue
		{
			get
			{
				return this.includeEmptyValueField;
			}
			set
			{
				this.includeEmptyValueField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool includeEmptyValueSpecified
		{
			get
			{
				return this.includeEmptyValueFieldSpecified;
			}
			set
			{
				this.includeEmptyValueFieldSpecified = value;
			}
		}
	}
}
