/*
 * A serializable value type for a date and time together with its offset from UTC in minutes. Both
 * values are required data members, and the contract name and namespace map it to the standard
 * DateTimeOffset contract. ExtensionData keeps any unrecognised members of incoming data so that
 * they can be written out again. As a struct, its default value holds DateTime.MinValue and an
 * offset of zero.
 */
namespace Security.Client.SecurityAdminService {
    /// <summary>
    /// Represents the date and time of a day offset by minutes from UTC.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DateTimeOffset", Namespace="http://schemas.datacontract.org/2004/07/System")]
    public partial struct DateTimeOffset : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.DateTime DateTimeField;
        
        /// <summary>
        /// A signed minute count; for example, -300 means five hours behind UTC.
        /// </summary>
        private short OffsetMinutesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Represents a date and time.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime DateTime {
            get {
                return this.DateTimeField;
            }
            set {
                this.DateTimeField = value;
            }
        }
        
        /// <summary>
        /// Represents an offset in minutes from UTC time.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short OffsetMinutes {
            get {
                return this.OffsetMinutesField;
            }
            set {
                this.OffsetMinutesField = value;
            }
        }
    }
}
