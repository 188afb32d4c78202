namespace Administration.Service.Wcf.ContractTypes {


	/// <remarks />
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.SerializableAttribute()]
	public class AutoFlushWrapper : WrapperTargetBase
	{
		private object[] items1Field;

		private Items1ChoiceType2[] items1ElementNameField;

		private bool asyncFlushField;

		private bool asyncFlushFieldSpecified;

		private string conditionField;

		private string nameField;

		private bool flushOnConditionOnlyField;

		private bool flushOnConditionOnlyFieldSpecified;

		private bool optimizeBufferReuseField;

		private bool optimizeBufferReuseFieldSpecified;

		/// <remarks />
		[System.Xml.Serialization.XmlElementAttribute("asyncFlush", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("condition", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("flushOnConditionOnly", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("optimizeBufferReuse", typeof(bool))]
		[System.Xml.Serialization.XmlChoiceIdentifierAttribute("Items1ElementName")]
		public object[] Items1
		{
			get
			{
				return this.items1Field;
			}
			set
			{
				this.items1Field = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlElementAttribute("Items1ElementName")]
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public Items1ChoiceType2[] Items1ElementName
		{
			get
			{
				return this.items1ElementNameField;
			}
			set
			{
				this.items1ElementNameField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool asyncFlush
		{
			get
			{
				return this.asyncFlushField;
			}
			set
			{
				this.asyncFlushField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool asyncFlushSpecified
		{
			get
			{
				return this.asyncFlushFieldSpecified;
			}
			set
			{
				this.asyncFlushFieldSpecified = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string condition
		{
			get
			{
				return this.conditionField;
			}
			set
			{
				this.conditionField = value;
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
		public bool flushOnConditionOnly
		{
			get
			{
				return this.flushOnConditionOnlyField;
			}
			set
			{
				this.flushOnConditionOnlyField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool flushOnConditionOnlySpecified
		{
			get
			{
				return this.flushOnConditionOnlyFieldSpecified;
			}
			set
			{
				this.flushOnConditionOnlyFieldSpecified = value;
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
