namespace Hake_WPF.CallCenterReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MediaConfigurationDto", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Model.Transfer")]
    [System.SerializableAttribute()]
    public class MediaConfigurationDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AudioCompressionQualityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AudioCompressionQualityMaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AudioCompressionQualityMinField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableAudioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnablePictureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureCompressionQualityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureCompressionQualityMaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureCompressionQualityMinField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float PictureFpsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureResolutionField;
        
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
        public int AudioCompressionQuality {
            get {
                return this.AudioCompressionQualityField;
            }
            set {
                if ((this.AudioCompressionQualityField.Equals(value) != true)) {
                    this.AudioCompressionQualityField = value;
                    this.RaisePropertyChanged("AudioCompressionQuality");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AudioCompressionQualityMax {
            get {
                return this.AudioCompressionQualityMaxField;
            }
            set {
                if ((this.AudioCompressionQualityMaxField.Equals(value) != true)) {
                    this.AudioCompressionQualityMaxField = value;
                    this.RaisePropertyChanged("AudioCompressionQualityMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AudioCompressionQualityMin {
            get {
                return this.AudioCompressionQualityMinField;
            }
            set {
                if ((this.AudioCompressionQualityMinField.Equals(value) != true)) {
                    this.AudioCompressionQualityMinField = value;
                    this.RaisePropertyChanged("AudioCompressionQualityMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableAudio {
            get {
                return this.EnableAudioField;
            }
            set {
                if ((this.EnableAudioField.Equals(value) != true)) {
                    this.EnableAudioField = value;
                    this.RaisePropertyChanged("EnableAudio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnablePicture {
            get {
                return this.EnablePictureField;
            }
            set {
                if ((this.EnablePictureField.Equals(value) != true)) {
                    this.EnablePictureField = value;
                    this.RaisePropertyChanged("EnablePicture");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureCompressionQuality {
            get {
                return this.PictureCompressionQualityField;
            }
            set {
                if ((this.PictureCompressionQualityField.Equals(value) != true)) {
                    this.PictureCompressionQualityField = value;
                    this.RaisePropertyChanged("PictureCompressionQuality");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureCompressionQualityMax {
            get {
                return this.PictureCompressionQualityMaxField;
            }
            set {
                if ((this.PictureCompressionQualityMaxField.Equals(value) != true)) {
                    this.PictureCompressionQualityMaxField = value;
                    this.RaisePropertyChanged("PictureCompressionQualityMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureCompressionQualityMin {
            get {
                return this.PictureCompressionQualityMinField;
            }
            set {
                if ((this.PictureCompressionQualityMinField.Equals(value) != true)) {
                    this.PictureCompressionQualityMinField = value;
                    this.RaisePropertyChanged("PictureCompressionQualityMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float PictureFps {
            get {
                return this.PictureFpsField;
            }
            set {
                if ((this.PictureFpsField.Equals(value) != true)) {
                    this.PictureFpsField = value;
                    this.RaisePropertyChanged("PictureFps");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureResolution {
            get {
                return this.PictureResolutionField;
            }
            set {
                if ((this.PictureResolutionField.Equals(value) != true)) {
                    this.PictureResolutionField = value;
                    this.RaisePropertyChanged("PictureResolution");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MediaInformationDto", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Model.Transfer")]
    [System.SerializableAttribute()]
    public class MediaInformationDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CompressedGZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MediaTypeDto MediaTypeField;
        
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
        public bool CompressedGZip {
            get {
                return this.CompressedGZipField;
            }
            set {
                if ((this.CompressedGZipField.Equals(value) != true)) {
                    this.CompressedGZipField = value;
                    this.RaisePropertyChanged("CompressedGZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MediaTypeDto MediaType {
            get {
                return this.MediaTypeField;
            }
            set {
                if ((this.MediaTypeField.Equals(value) != true)) {
                    this.MediaTypeField = value;
                    this.RaisePropertyChanged("MediaType");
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

namespace Hake_WPF.CallCenterReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WcfCallCenterServiceClient : System.ServiceModel.DuplexClientBase<IWcfCallCenterService>, IWcfCallCenterService {
        
        public WcfCallCenterServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public WcfCallCenterServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public WcfCallCenterServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public WcfCallCenterServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public WcfCallCenterServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public Hake_WPF.CallCenterReference.CallCenterConnectionDto Connect(Hake_WPF.CallCenterReference.UserCredentialsDto credentials) {
            return base.Channel.Connect(credentials);
        }
        
        public System.Threading.Tasks.Task<Hake_WPF.CallCenterReference.CallCenterConnectionDto> ConnectAsync(Hake_WPF.CallCenterReference.UserCredentialsDto credentials) {
            return base.Channel.ConnectAsync(credentials);
        }
        
        public void Reconnect(Hake_WPF.CallCenterReference.CallCenterConnectionDto user) {
            base.Channel.Reconnect(user);
        }
        
        public System.Threading.Tasks.Task ReconnectAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user) {
            return base.Channel.ReconnectAsync(user);
        }
        
        public void Disconnect(Hake_WPF.CallCenterReference.CallCenterConnectionDto user) {
            base.Channel.Disconnect(user);
        }
        
        public System.Threading.Tasks.Task DisconnectAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user) {
            return base.Channel.DisconnectAsync(user);
        }
        
        public Hake_WPF.CallCenterReference.ConnectionDto[] GetActiveConnections(Hake_WPF.CallCenterReference.CallCenterConnectionDto user) {
            return base.Channel.GetActiveConnections(user);
        }
        
        public System.Threading.Tasks.Task<Hake_WPF.CallCenterReference.ConnectionDto[]> GetActiveConnectionsAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user) {
            return base.Channel.GetActiveConnectionsAsync(user);
        }
        
        public void OpenConnectionForProcessing(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection) {
            base.Channel.OpenConnectionForProcessing(user, connection);
        }
        
        public System.Threading.Tasks.Task OpenConnectionForProcessingAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection) {
            return base.Channel.OpenConnectionForProcessingAsync(user, connection);
        }
        
        public void TransferConnection(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.CallCenterConnectionDto[] targetCallCenterConnections) {
            base.Channel.TransferConnection(user, targetCallCenterConnections);
        }
        
        public System.Threading.Tasks.Task TransferConnectionAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.CallCenterConnectionDto[] targetCallCenterConnections) {
            return base.Channel.TransferConnectionAsync(user, targetCallCenterConnections);
        }
        
        public void SetConnectionPriority(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection) {
            base.Channel.SetConnectionPriority(user, connection);
        }
        
        public System.Threading.Tasks.Task SetConnectionPriorityAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection) {
            return base.Channel.SetConnectionPriorityAsync(user, connection);
        }
        
        public void MoveConnectionToHold(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection) {
            base.Channel.MoveConnectionToHold(user, connection);
        }
        
        public System.Threading.Tasks.Task MoveConnectionToHoldAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection) {
            return base.Channel.MoveConnectionToHoldAsync(user, connection);
        }
        
        public void MarkProcessedCloseConnection(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection) {
            base.Channel.MarkProcessedCloseConnection(user, connection);
        }
        
        public System.Threading.Tasks.Task MarkProcessedCloseConnectionAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection) {
            return base.Channel.MarkProcessedCloseConnectionAsync(user, connection);
        }
        
        public void RequestRemoteAction(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.RemoteActionDto action) {
            base.Channel.RequestRemoteAction(user, connection, action);
        }
        
        public System.Threading.Tasks.Task RequestRemoteActionAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.RemoteActionDto action) {
            return base.Channel.RequestRemoteActionAsync(user, connection, action);
        }
        
        public void RequestMediaUpstreaming(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MediaConfigurationDto mediaConfiguration) {
            base.Channel.RequestMediaUpstreaming(user, connection, mediaConfiguration);
        }
        
        public System.Threading.Tasks.Task RequestMediaUpstreamingAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MediaConfigurationDto mediaConfiguration) {
            return base.Channel.RequestMediaUpstreamingAsync(user, connection, mediaConfiguration);
        }
        
        public void RequestMediaDownstreaming(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, string mediaUrl) {
            base.Channel.RequestMediaDownstreaming(user, connection, mediaUrl);
        }
        
        public System.Threading.Tasks.Task RequestMediaDownstreamingAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, string mediaUrl) {
            return base.Channel.RequestMediaDownstreamingAsync(user, connection, mediaUrl);
        }
        
        public void RequestStartMeasurement(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MeasurementInstrumentDto measurementDevice) {
            base.Channel.RequestStartMeasurement(user, connection, measurementDevice);
        }
        
        public System.Threading.Tasks.Task RequestStartMeasurementAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MeasurementInstrumentDto measurementDevice) {
            return base.Channel.RequestStartMeasurementAsync(user, connection, measurementDevice);
        }
        
        public void RequestStopMeasurement(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MeasurementInstrumentDto measurementDevice) {
            base.Channel.RequestStopMeasurement(user, connection, measurementDevice);
        }
        
        public System.Threading.Tasks.Task RequestStopMeasurementAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MeasurementInstrumentDto measurementDevice) {
            return base.Channel.RequestStopMeasurementAsync(user, connection, measurementDevice);
        }
        
        public void SendTextMessage(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.TextMessageDto textMessage) {
            base.Channel.SendTextMessage(user, connection, textMessage);
        }
        
        public System.Threading.Tasks.Task SendTextMessageAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.TextMessageDto textMessage) {
            return base.Channel.SendTextMessageAsync(user, connection, textMessage);
        }
        
        public bool UploadMediaSegment(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.MediaInformationDto mediaInfo, byte[] mediaData) {
            return base.Channel.UploadMediaSegment(user, mediaInfo, mediaData);
        }
        
        public System.Threading.Tasks.Task<bool> UploadMediaSegmentAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.MediaInformationDto mediaInfo, byte[] mediaData) {
            return base.Channel.UploadMediaSegmentAsync(user, mediaInfo, mediaData);
        }
        
        public int Ping(int pingSequence) {
            return base.Channel.Ping(pingSequence);
        }
        
        public System.Threading.Tasks.Task<int> PingAsync(int pingSequence) {
            return base.Channel.PingAsync(pingSequence);
        }
    }
}
