namespace Administration.Service.Wcf.ContractTypes {


	/// <remarks />
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.SerializableAttribute()]
	public class ColoredConsole : Target
	{
		private object[] itemsField;

		private ItemsChoiceType10[] itemsElementNameField;

		private string nameField;

		private string layoutField;

		private string headerField;

		private string footerField;

		private bool detectConsoleAvailableField;

		private bool detectConsoleAvailableFieldSpecified;

		private bool enableAnsiOutputField;

		private bool enableAnsiOutputFieldSpecified;

		private string encodingField;

		private bool errorStreamField;

		private bool errorStreamFieldSpecified;

		private bool useDefaultRowHighlightingRulesField;

		private bool useDefaultRowHighlightingRulesFieldSpecified;

		private bool autoFlushField;

		private bool autoFlushFieldSpecified;

		private bool optimizeBufferReuseField;

		private bool optimizeBufferReuseFieldSpecified;

		/// <remarks />
		[System.Xml.Serialization.XmlElementAttribute("autoFlush", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("detectConsoleAvailable", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("enableAnsiOutput", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("encoding", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("errorStream", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("footer", typeof(Layout))]
		[System.Xml.Serialization.XmlElementAttribute("header", typeof(Layout))]
		[System.Xml.Serialization.XmlElementAttribute("highlight-row", typeof(NLogTargetsConsoleRowHighlightingRule))]
		[System.Xml.Serialization.XmlElementAttribute("highlight-word", typeof(NLogTargetsConsoleWordHighlightingRule))]
		[System.Xml.Serialization.XmlElementAttribute("layout", typeof(Layout))]
		[System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("optimizeBufferReuse", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("useDefaultRowHighlightingRules", typeof(bool))]
		[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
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
		[System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ItemsChoiceType10[] ItemsElementName
		{
			get
			{
				return this.itemsElementNameField;
			}
			set
			{
				this.itemsElementNameField = value;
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
		public string header
		{
			get
			{
				return this.headerField;
			}
			set
			{
				this.headerField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string footer
		{
			get
			{
				return this.footerField;
			}
			set
			{
				this.footerField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool detectConsoleAvailable
		{
			get
			{
				return this.detectConsoleAvailableField;
			}
			set
			{
				this.detectConsoleAvailableField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool detectConsoleAvailableSpecified
		{
			get
			{
				return this.detectConsoleAvailableFieldSpecified;
			}
			set
			{
				this.detectConsoleAvailableFieldSpecified = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool enableAnsiOutput
		{
			get
			{
				return this.enableAnsiOutputField;
			}
			set
			{
				this.enableAnsiOutputField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool enableAnsiOutputSpecified
		{
			get
			{
				return this.enableAnsiOutputFieldSpecified;
			}
			set
			{
				this.enableAnsiOutputFieldSpecified = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string encoding
		{
			get
			{
				return this.encodingField;
			}
			set
			{
				this.encodingField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool errorStream
		{
			get
			{
				return this.errorStreamField;
			}
			set
			{
				this.errorStreamField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool errorStreamSpecified
		{
			get
			{
				return this.errorStreamFieldSpecified;
			}
			set
			{
				this.errorStreamFieldSpecified = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool useDefaultRowHighlightingRules
		{
			get
			{
				return this.useDefaultRowHighlightingRulesField;
			}
			set
			{
				this.useDefaultRowHighlightingRulesField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool useDefaultRowHighlightingRulesSpecified
		{
			get
			{
				return this.useDefaultRowHighlightingRulesFieldSpecified;
			}
			set
			{
				this.useDefaultRowHighlightingRulesFieldSpecified = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool autoFlush
		{
			get
			{
				return this.autoFlushField;
			}
			set
			{
				this.autoFlushField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool autoFlushSpecified
		{
			get
			{
				return this.autoFlushFieldSpecified;
			}
			set
			{
				this.autoFlushFieldSpecified = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool optimizeBufferReuse
		{
			get
			{
				return this.optimizeBufferReuseField;
			}
			set
			{
				this.optimizeBufferReuseField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool optimizeBufferReuseSpecified
		{
			get
			{
				return this.optimizeBufferReuseFieldSpecified;
			}
			set
			{
				this.optimizeBufferReuseFieldSpecified = value;
			}
		}
	}
}
