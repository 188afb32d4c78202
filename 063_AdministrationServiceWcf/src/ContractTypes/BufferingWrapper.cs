namespace Administration.Service.Wcf.ContractTypes {


	/// <remarks />
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.SerializableAttribute()]
	public class BufferingWrapper : WrapperTargetBase
	{
		private object[] items1Field;

		private Items1ChoiceType3[] items1ElementNameField;

		private string nameField;

		private string bufferSizeField;

		private string flushTimeoutField;

		private NLogTargetsWrappersBufferingTargetWrapperOverflowAction overflowActionField;

		private bool overflowActionFieldSpecified;

		private bool slidingTimeoutField;

		private bool slidingTimeoutFieldSpecified;

		private bool optimizeBufferReuseField;

		private bool optimizeBufferReuseFieldSpecified;

		/// <remarks />
		[System.Xml.Serialization.XmlElementAttribute("bufferSize", typeof(string), DataType = "integer")]
		[System.Xml.Serialization.XmlElementAttribute("flushTimeout", typeof(string), DataType = "integer")]
		[System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("optimizeBufferReuse", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("overflowAction", typeof(NLogTargetsWrappersBufferingTargetWrapperOverflowAction))]
		[System.Xml.Serialization.XmlElementAttribute("slidingTimeout", typeof(bool))]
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
		public Items1ChoiceType3[] Items1ElementName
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
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string bufferSize
		{
			get
			{
				return this.bufferSizeField;
			}
			set
			{
				this.bufferSizeField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string flushTimeout
		{
			get
			{
				return this.flushTimeoutField;
			}
			set
			{
				this.flushTimeoutField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public NLogTargetsWrappersBufferingTargetWrapperOverflowAction overflowAction
		{
			get
			{
				return this.overflowActionField;
			}
			set
			{
				this.overflowActionField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool overflowActionSpecified
		{
			get
			{
				return this.overflowActionFieldSpecified;
			}
			set
			{
				this.overflowActionFieldSpecified = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool slidingTimeout
		{
			get
			{
				return this.slidingTimeoutField;
			}
			set
			{
				this.slidingTimeoutField = value;
			}
		}

		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool slidingTimeoutSpecified
		{
			get
			{
				return this.slidingTimeoutFieldSpecified;
			}
			set
			{
				this.slidingTimeoutFieldSpecified = value;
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
