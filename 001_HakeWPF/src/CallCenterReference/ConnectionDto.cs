namespace Hake_WPF.CallCenterReference {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionDto", Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    public class ConnectionDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ArrivalTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Hake_WPF.CallCenterReference.CallCenterConnectionDto[] AttachedCallCenterConnectionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnectionGuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Hake_WPF.CallCenterReference.ConnectionPriorityDto ConnectionPriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Hake_WPF.CallCenterReference.ConnectionStateDto ConnectionStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Hake_WPF.CallCenterReference.EmergencyTypeDto EmergencyTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Hake_WPF.CallCenterReference.LocationInformationDto[] LocationInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Hake_WPF.CallCenterReference.MeasurementInstrumentDto[] MeasurementInstrumentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Hake_WPF.CallCenterReference.MobileDeviceInformationDto[] MobileDeviceInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Hake_WPF.CallCenterReference.PersonalInformationDto PersonalInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RequestedNoSoundField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Hake_WPF.CallCenterReference.TextMessageDto[] TextMessagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool clientDisconnectedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ArrivalTime {
            get {
                return this.ArrivalTimeField;
            }
            set {
                if ((this.ArrivalTimeField.Equals(value) != true)) {
                    this.ArrivalTimeField = value;
                    this.RaisePropertyChanged("ArrivalTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hake_WPF.CallCenterReference.CallCenterConnectionDto[] AttachedCallCenterConnections {
            get {
                return this.AttachedCallCenterConnectionsField;
            }
            set {
                if ((object.ReferenceEquals(this.AttachedCallCenterConnectionsField, value) != true)) {
                    this.AttachedCallCenterConnectionsField = value;
                    this.RaisePropertyChanged("AttachedCallCenterConnections");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConnectionGuid {
            get {
                return this.ConnectionGuidField;
            }
            set {
                if ((object.ReferenceEquals(this.ConnectionGuidField, value) != true)) {
                    this.ConnectionGuidField = value;
                    this.RaisePropertyChanged("ConnectionGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hake_WPF.CallCenterReference.ConnectionPriorityDto ConnectionPriority {
            get {
                return this.ConnectionPriorityField;
            }
            set {
                if ((this.ConnectionPriorityField.Equals(value) != true)) {
                    this.ConnectionPriorityField = value;
                    this.RaisePropertyChanged("ConnectionPriority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hake_WPF.CallCenterReference.ConnectionStateDto ConnectionState {
            get {
                return this.ConnectionStateField;
            }
            set {
                if ((this.ConnectionStateField.Equals(value) != true)) {
                    this.ConnectionStateField = value;
                    this.RaisePropertyChanged("ConnectionState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hake_WPF.CallCenterReference.EmergencyTypeDto EmergencyType {
            get {
                return this.EmergencyTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EmergencyTypeField, value) != true)) {
                    this.EmergencyTypeField = value;
                    this.RaisePropertyChanged("EmergencyType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hake_WPF.CallCenterReference.LocationInformationDto[] LocationInformation {
            get {
                return this.LocationInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationInformationField, value) != true)) {
                    this.LocationInformationField = value;
                    this.RaisePropertyChanged("LocationInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hake_WPF.CallCenterReference.MeasurementInstrumentDto[] MeasurementInstruments {
            get {
                return this.MeasurementInstrumentsField;
            }
            set {
                if ((object.ReferenceEquals(this.MeasurementInstrumentsField, value) != true)) {
                    this.MeasurementInstrumentsField = value;
                    this.RaisePropertyChanged("MeasurementInstruments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hake_WPF.CallCenterReference.MobileDeviceInformationDto[] MobileDeviceInformation {
            get {
                return this.MobileDeviceInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.MobileDeviceInformationField, value) != true)) {
                    this.MobileDeviceInformationField = value;
                    this.RaisePropertyChanged("MobileDeviceInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hake_WPF.CallCenterReference.PersonalInformationDto PersonalInformation {
            get {
                return this.PersonalInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.PersonalInformationField, value) != true)) {
                    this.PersonalInformationField = value;
                    this.RaisePropertyChanged("PersonalInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequestedNoSound {
            get {
                return this.RequestedNoSoundField;
            }
            set {
                if ((this.RequestedNoSoundField.Equals(value) != true)) {
                    this.RequestedNoSoundField = value;
                    this.RaisePropertyChanged("RequestedNoSound");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hake_WPF.CallCenterReference.TextMessageDto[] TextMessages {
            get {
                return this.TextMessagesField;
            }
            set {
                if ((object.ReferenceEquals(this.TextMessagesField, value) != true)) {
                    this.TextMessagesField = value;
                    this.RaisePropertyChanged("TextMessages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool clientDisconnected {
            get {
                return this.clientDisconnectedField;
            }
            set {
                if ((this.clientDisconnectedField.Equals(value) != true)) {
                    this.clientDisconnectedField = value;
                    this.RaisePropertyChanged("clientDisconnected");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
