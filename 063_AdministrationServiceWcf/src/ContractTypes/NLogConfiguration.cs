namespace Administration.Service.Wcf.ContractTypes
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("nlog", Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = false)]
    public class NLogConfiguration
    {
        private object[] itemsField;

        private bool autoReloadField;

        private bool autoReloadFieldSpecified;

        private bool internalLogToConsoleField;

        private bool internalLogToConsoleFieldSpecified;

        private bool internalLogToConsoleErrorField;

        private bool internalLogToConsoleErrorFieldSpecified;

        private string internalLogFileField;

        private NLogLevel internalLogLevelField;

        private bool internalLogLevelFieldSpecified;

        private NLogLevel globalThresholdField;

        private bool globalThresholdFieldSpecified;

        private bool throwExceptionsField;

        private bool throwExceptionsFieldSpecified;

        private bool throwConfigExceptionsField;

        private bool throwConfigExceptionsFieldSpecified;

        private bool keepVariablesOnReloadField;

        private bool keepVariablesOnReloadFieldSpecified;

        private bool internalLogToTraceField;

        private bool internalLogToTraceFieldSpecified;

        private bool internalLogIncludeTimestampField;

        private bool internalLogIncludeTimestampFieldSpecified;

        private bool useInvariantCultureField;

        private bool useInvariantCultureFieldSpecified;

        private bool parseMessageTemplatesField;

        private bool parseMessageTemplatesFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions", typeof(NLogExtensions))]
        [System.Xml.Serialization.XmlElementAttribute("include", typeof(NLogInclude))]
        [System.Xml.Serialization.XmlElementAttribute("rules", typeof(NLogRules))]
        [System.Xml.Serialization.XmlElementAttribute("targets", typeof(NLogTargets))]
        [System.Xml.Serialization.XmlElementAttribute("time", typeof(TimeSource))]
        [System.Xml.Serialization.XmlElementAttribute("variable", typeof(NLogVariable))]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool autoReload
        {
            get
            {
                return this.autoReloadField;
            }
            set
            {
                this.autoReloadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoReloadSpecified
        {
            get
            {
                return this.autoReloadFieldSpecified;
            }
            set
            {
                this.autoReloadFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool internalLogToConsole
        {
            get
            {
                return this.internalLogToConsoleField;
            }
            set
            {
                this.internalLogToConsoleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool internalLogToConsoleSpecified
        {
            get
            {
                return this.internalLogToConsoleFieldSpecified;
            }
            set
            {
                this.internalLogToConsoleFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool internalLogToConsoleError
        {
            get
            {
                return this.internalLogToConsoleErrorField;
            }
            set
            {
                this.internalLogToConsoleErrorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool internalLogToConsoleErrorSpecified
        {
            get
            {
                return this.internalLogToConsoleErrorFieldSpecified;
            }
            set
            {
                this.internalLogToConsoleErrorFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string internalLogFile
        {
            get
            {
                return this.internalLogFileField;
            }
            set
            {
                this.internalLogFileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NLogLevel internalLogLevel
        {
            get
            {
                return this.internalLogLevelField;
            }
            set
            {
                this.internalLogLevelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool internalLogLevelSpecified
        {
            get
            {
                return this.internalLogLevelFieldSpecified;
            }
            set
            {
                this.internalLogLevelFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NLogLevel globalThreshold
        {
            get
            {
                return this.globalThresholdField;
            }
            set
            {
                this.globalThresholdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool globalThresholdSpecified
        {
            get
            {
                return this.globalThresholdFieldSpecified;
            }
            set
            {
                this.globalThresholdFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool throwExceptions
        {
            get
            {
                return this.throwExceptionsField;
            }
            set
            {
                this.throwExceptionsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool throwExceptionsSpecified
        {
            get
            {
                return this.throwExceptionsFieldSpecified;
            }
            set
            {
                this.throwExceptionsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool throwConfigExceptions
        {
            get
            {
                return this.throwConfigExceptionsField;
            }
            set
            {
                this.throwConfigExceptionsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool throwConfigExceptionsSpecified
        {
            get
            {
                return this.throwConfigExceptionsFieldSpecified;
            }
            set
            {
                this.throwConfigExceptionsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool keepVariablesOnReload
        {
            get
            {
                return this.keepVariablesOnReloadField;
            }
            set
            {
                this.keepVariablesOnReloadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool keepVariablesOnReloadSpecified
        {
            get
            {
                return this.keepVariablesOnReloadFieldSpecified;
            }
            set
            {
                this.keepVariablesOnReloadFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool internalLogToTrace
        {
            get
            {
                return this.internalLogToTraceField;
            }
            set
            {
                this.internalLogToTraceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool internalLogToTraceSpecified
        {
            get
            {
                return this.internalLogToTraceFieldSpecified;
            }
            set
            {
                this.internalLogToTraceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool internalLogIncludeTimestamp
        {
            get
            {
                return this.internalLogIncludeTimestampField;
            }
            set
            {
                this.internalLogIncludeTimestampField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool internalLogIncludeTimestampSpecified
        {
            get
            {
                return this.internalLogIncludeTimestampFieldSpecified;
            }
            set
            {
                this.internalLogIncludeTimestampFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useInvariantCulture
        {
            get
            {
                return this.useInvariantCultureField;
            }
            set
            {
                this.useInvariantCultureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useInvariantCultureSpecified
        {
            get
            {
                return this.useInvariantCultureFieldSpecified;
            }
            set
            {
                this.useInvariantCultureFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool parseMessageTemplates
        {
            get
            {
                return this.parseMessageTemplatesField;
            }
            set
            {
                this.parseMessageTemplatesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parseMessageTemplatesSpecified
        {
            get
            {
                return this.parseMessageTemplatesFieldSpecified;
            }
            set
            {
                this.parseMessageTemplatesFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class NLogExtensions
    {
        private NLogExtensionsAdd[] itemsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("add")]
        public NLogExtensionsAdd[] Items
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class NLogExtensionsAdd
    {
        private string prefixField;

        private string assemblyFileField;

        private string assemblyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string prefix
        {
            get
            {
                return this.prefixField;
            }
            set
            {
                this.prefixField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string assemblyFile
        {
            get
            {
                return this.assemblyFileField;
            }
            set
            {
                this.assemblyFileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string assembly
        {
            get
            {
                return this.assemblyField;
            }
            set
            {
                this.assemblyField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlLayout))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleLayout))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Log4JXmlEventLayout))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LayoutWithHeaderAndFooter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JsonLayout))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CsvLayout))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompoundLayout))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class Layout
    {
        private object[] itemsField;

        /// <remarks/>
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class NLogInclude
    {
        private string fileField;

        private bool ignoreErrorsField;

        public NLogInclude()
        {
            this.ignoreErrorsField = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string file
        {
            get
            {
                return this.fileField;
            }
            set
            {
                this.fileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ignoreErrors
        {
            get
            {
                return this.ignoreErrorsField;
            }
            set
            {
                this.ignoreErrorsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class NLogRules
    {
        private NLogLoggerRule[] loggerField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("logger")]
        public NLogLoggerRule[] logger
        {
            get
            {
                return this.loggerField;
            }
            set
            {
                this.loggerField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class NLogLoggerRule
    {
        private NLogFilters[] itemsField;

        private string nameField;

        private string levelsField;

        private NLogLevel minlevelField;

        private bool minlevelFieldSpecified;

        private NLogLevel maxlevelField;

        private bool maxlevelFieldSpecified;

        private NLogLevel levelField;

        private bool levelFieldSpecified;

        private string writeToField;

        private bool finalField;

        private string ruleNameField;

        public NLogLoggerRule()
        {
            this.finalField = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("filters")]
        public NLogFilters[] Items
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string levels
        {
            get
            {
                return this.levelsField;
            }
            set
            {
                this.levelsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NLogLevel minlevel
        {
            get
            {
                return this.minlevelField;
            }
            set
            {
                this.minlevelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minlevelSpecified
        {
            get
            {
                return this.minlevelFieldSpecified;
            }
            set
            {
                this.minlevelFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NLogLevel maxlevel
        {
            get
            {
                return this.maxlevelField;
            }
            set
            {
                this.maxlevelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxlevelSpecified
        {
            get
            {
                return this.maxlevelFieldSpecified;
            }
            set
            {
                this.maxlevelFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NLogLevel level
        {
            get
            {
                return this.levelField;
            }
            set
            {
                this.levelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelSpecified
        {
            get
            {
                return this.levelFieldSpecified;
            }
            set
            {
                this.levelFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string writeTo
        {
            get
            {
                return this.writeToField;
            }
            set
            {
                this.writeToField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool final
        {
            get
            {
                return this.finalField;
            }
            set
            {
                this.finalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ruleName
        {
            get
            {
                return this.ruleNameField;
            }
            set
            {
                this.ruleNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class NLogFilters
    {
        private Filter[] itemsField;

        private FilterResult defaultActionField;

        private bool defaultActionFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("when", typeof(when))]
        [System.Xml.Serialization.XmlElementAttribute("whenContains", typeof(whenContains))]
        [System.Xml.Serialization.XmlElementAttribute("whenEqual", typeof(whenEqual))]
        [System.Xml.Serialization.XmlElementAttribute("whenNotContains", typeof(whenNotContains))]
        [System.Xml.Serialization.XmlElementAttribute("whenNotEqual", typeof(whenNotEqual))]
        [System.Xml.Serialization.XmlElementAttribute("whenRepeated", typeof(whenRepeated))]
        public Filter[] Items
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FilterResult defaultAction
        {
            get
            {
                return this.defaultActionField;
            }
            set
            {
                this.defaultActionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultActionSpecified
        {
            get
            {
                return this.defaultActionFieldSpecified;
            }
            set
            {
                this.defaultActionFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class when : Filter
    {
        private object[] itemsField;

        private FilterResult actionField;

        private bool actionFieldSpecified;

        private string conditionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("action", typeof(FilterResult))]
        [System.Xml.Serialization.XmlElementAttribute("condition", typeof(string))]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FilterResult action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified
        {
            get
            {
                return this.actionFieldSpecified;
            }
            set
            {
                this.actionFieldSpecified = value;
            }
        }

        /// <remarks/>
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(whenRepeated))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(whenNotEqual))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(whenNotContains))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(whenEqual))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(whenContains))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(when))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public abstract class Filter
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.3.1+1def00d3dadab9de9c7860fdb1ffec35dcade63e")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nlog-project.org/schemas/NLog.xsd", IsNullable = true)]
    public class whenContains : Filter
    {
        private object[] itemsField;

        private FilterResult actionField;

        private bool actionFieldSpecified;

        private bool ignoreCaseField;

        private bool ignoreCaseFieldSpecified;

        private string layoutField;

        private string substringField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("action", typeof(FilterResult))]
        [System.Xml.Serialization.XmlElementAttribute("ignoreCase", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("layout", typeof(Layout))]
        [System.Xml.Serialization.XmlElementAttribute("substring", typeof(string))]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FilterResult action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified
        {
            get
            {
                return this.actionFieldSpecified;
            }
            set
            {
                this.actionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ignoreCase
        {
            get
            {
                return this.ignoreCaseField;
            }
            set
            {
                this.ignoreCaseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ignoreCaseSpecified
        {
            get
            {
                return this.ignoreCaseFieldSpecified;
            }
            set
            {
                this.ignoreCaseFieldSpecified = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string substring
        {
            get
            {
                return this.substringField;
            }
            set
            {
                this.substringField = value;
            }
        }
    }
}
