namespace Hake_WPF.CallCenterReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionPriorityDto", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Model.Transfer")]
    public enum ConnectionPriorityDto : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotUrgent = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Urgent = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionStateDto", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Model.Transfer")]
    public enum ConnectionStateDto : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Arrived = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InTransfer = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Processed = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hold = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CallCenterReference.IWcfCallCenterService", CallbackContract=typeof(IWcfCallCenterServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IWcfCallCenterService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/Connect", ReplyAction="http://tempuri.org/IWcfCallCenterService/ConnectResponse")]
        Hake_WPF.CallCenterReference.CallCenterConnectionDto Connect(Hake_WPF.CallCenterReference.UserCredentialsDto credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/Connect", ReplyAction="http://tempuri.org/IWcfCallCenterService/ConnectResponse")]
        System.Threading.Tasks.Task<Hake_WPF.CallCenterReference.CallCenterConnectionDto> ConnectAsync(Hake_WPF.CallCenterReference.UserCredentialsDto credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/Reconnect", ReplyAction="http://tempuri.org/IWcfCallCenterService/ReconnectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/ReconnectParameterFaultFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/ReconnectConnectionFaultFault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void Reconnect(Hake_WPF.CallCenterReference.CallCenterConnectionDto user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/Reconnect", ReplyAction="http://tempuri.org/IWcfCallCenterService/ReconnectResponse")]
        System.Threading.Tasks.Task ReconnectAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/Disconnect", ReplyAction="http://tempuri.org/IWcfCallCenterService/DisconnectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/DisconnectParameterFaultFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/DisconnectConnectionFaultFault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void Disconnect(Hake_WPF.CallCenterReference.CallCenterConnectionDto user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/Disconnect", ReplyAction="http://tempuri.org/IWcfCallCenterService/DisconnectResponse")]
        System.Threading.Tasks.Task DisconnectAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/GetActiveConnections", ReplyAction="http://tempuri.org/IWcfCallCenterService/GetActiveConnectionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/GetActiveConnectionsParameterFaultFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/GetActiveConnectionsConnectionFaultFault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        Hake_WPF.CallCenterReference.ConnectionDto[] GetActiveConnections(Hake_WPF.CallCenterReference.CallCenterConnectionDto user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/GetActiveConnections", ReplyAction="http://tempuri.org/IWcfCallCenterService/GetActiveConnectionsResponse")]
        System.Threading.Tasks.Task<Hake_WPF.CallCenterReference.ConnectionDto[]> GetActiveConnectionsAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/OpenConnectionForProcessing", ReplyAction="http://tempuri.org/IWcfCallCenterService/OpenConnectionForProcessingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/OpenConnectionForProcessingParameterFaultFa" +
            "ult", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/OpenConnectionForProcessingTargetStateFaultF" +
            "ault", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/OpenConnectionForProcessingConnectionFaultF" +
            "ault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void OpenConnectionForProcessing(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/OpenConnectionForProcessing", ReplyAction="http://tempuri.org/IWcfCallCenterService/OpenConnectionForProcessingResponse")]
        System.Threading.Tasks.Task OpenConnectionForProcessingAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/TransferConnection", ReplyAction="http://tempuri.org/IWcfCallCenterService/TransferConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/TransferConnectionConnectionFaultFault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/TransferConnectionTargetStateFaultFault", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/TransferConnectionParameterFaultFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void TransferConnection(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.CallCenterConnectionDto[] targetCallCenterConnections);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/TransferConnection", ReplyAction="http://tempuri.org/IWcfCallCenterService/TransferConnectionResponse")]
        System.Threading.Tasks.Task TransferConnectionAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.CallCenterConnectionDto[] targetCallCenterConnections);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/SetConnectionPriority", ReplyAction="http://tempuri.org/IWcfCallCenterService/SetConnectionPriorityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/SetConnectionPriorityParameterFaultFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/SetConnectionPriorityConnectionFaultFa" +
            "ult", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/SetConnectionPriorityTargetStateFaultFa" +
            "ult", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void SetConnectionPriority(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/SetConnectionPriority", ReplyAction="http://tempuri.org/IWcfCallCenterService/SetConnectionPriorityResponse")]
        System.Threading.Tasks.Task SetConnectionPriorityAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/MoveConnectionToHold", ReplyAction="http://tempuri.org/IWcfCallCenterService/MoveConnectionToHoldResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/MoveConnectionToHoldTargetStateFaultFault" +
            "", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/MoveConnectionToHoldParameterFaultFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/MoveConnectionToHoldConnectionFaultF" +
            "ault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void MoveConnectionToHold(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/MoveConnectionToHold", ReplyAction="http://tempuri.org/IWcfCallCenterService/MoveConnectionToHoldResponse")]
        System.Threading.Tasks.Task MoveConnectionToHoldAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/MarkProcessedCloseConnection", ReplyAction="http://tempuri.org/IWcfCallCenterService/MarkProcessedCloseConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/MarkProcessedCloseConnectionTargetStateFaultFa" +
            "ult", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/MarkProcessedCloseConnectionConnectionFau" +
            "ltFault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/MarkProcessedCloseConnectionParameterFaultFa" +
            "ult", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void MarkProcessedCloseConnection(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/MarkProcessedCloseConnection", ReplyAction="http://tempuri.org/IWcfCallCenterService/MarkProcessedCloseConnectionResponse")]
        System.Threading.Tasks.Task MarkProcessedCloseConnectionAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestRemoteAction", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestRemoteActionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/RequestRemoteActionConnectionFaultFault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/RequestRemoteActionTargetStateFaultFault" +
            "", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/RequestRemoteActionParameterFaultFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void RequestRemoteAction(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.RemoteActionDto action);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestRemoteAction", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestRemoteActionResponse")]
        System.Threading.Tasks.Task RequestRemoteActionAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.RemoteActionDto action);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestMediaUpstreaming", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestMediaUpstreamingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/RequestMediaUpstreamingConnectionFaultF" +
            "ault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/RequestMediaUpstreamingParameterFaultF" +
            "ault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/RequestMediaUpstreamingTargetStateFaul" +
            "tFault", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void RequestMediaUpstreaming(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MediaConfigurationDto mediaConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestMediaUpstreaming", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestMediaUpstreamingResponse")]
        System.Threading.Tasks.Task RequestMediaUpstreamingAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MediaConfigurationDto mediaConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestMediaDownstreaming", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestMediaDownstreamingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/RequestMediaDownstreamingTargetState" +
            "FaultFault", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/RequestMediaDownstreamingParameterFault" +
            "Fault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/RequestMediaDownstreamingConnection" +
            "FaultFault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void RequestMediaDownstreaming(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, string mediaUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestMediaDownstreaming", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestMediaDownstreamingResponse")]
        System.Threading.Tasks.Task RequestMediaDownstreamingAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, string mediaUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestStartMeasurement", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestStartMeasurementResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/RequestStartMeasurementConnectionFaul" +
            "tFault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/RequestStartMeasurementParameterFault" +
            "Fault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/RequestStartMeasurementTargetState" +
            "FaultFault", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void RequestStartMeasurement(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MeasurementInstrumentDto measurementDevice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestStartMeasurement", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestStartMeasurementResponse")]
        System.Threading.Tasks.Task RequestStartMeasurementAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MeasurementInstrumentDto measurementDevice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestStopMeasurement", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestStopMeasurementResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/RequestStopMeasurementConnectionFault" +
            "Fault", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/RequestStopMeasurementTargetState" +
            "FaultFault", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/RequestStopMeasurementParameterFaul" +
            "tFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void RequestStopMeasurement(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MeasurementInstrumentDto measurementDevice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/RequestStopMeasurement", ReplyAction="http://tempuri.org/IWcfCallCenterService/RequestStopMeasurementResponse")]
        System.Threading.Tasks.Task RequestStopMeasurementAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.MeasurementInstrumentDto measurementDevice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/SendTextMessage", ReplyAction="http://tempuri.org/IWcfCallCenterService/SendTextMessageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/SendTextMessageTargetStateFaultFault" +
            "", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/SendTextMessageParameterFaultFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ConnectionFault), Action="http://tempuri.org/IWcfCallCenterService/SendTextMessageConnectionFaultFa" +
            "ult", Name="ConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        void SendTextMessage(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.TextMessageDto textMessage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/SendTextMessage", ReplyAction="http://tempuri.org/IWcfCallCenterService/SendTextMessageResponse")]
        System.Threading.Tasks.Task SendTextMessageAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.ConnectionDto connection, Hake_WPF.CallCenterReference.TextMessageDto textMessage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/UploadMediaSegment", ReplyAction="http://tempuri.org/IWcfCallCenterService/UploadMediaSegmentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.ParameterFault), Action="http://tempuri.org/IWcfCallCenterService/UploadMediaSegmentParameterFau" +
            "ltFault", Name="ParameterFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(Hake_WPF.CallCenterReference.TargetStateFault), Action="http://tempuri.org/IWcfCallCenterService/UploadMediaSegmentTargetStateFault" +
            "Fault", Name="TargetStateFault", Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
        bool UploadMediaSegment(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.MediaInformationDto mediaInfo, byte[] mediaData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/UploadMediaSegment", ReplyAction="http://tempuri.org/IWcfCallCenterService/UploadMediaSegmentResponse")]
        System.Threading.Tasks.Task<bool> UploadMediaSegmentAsync(Hake_WPF.CallCenterReference.CallCenterConnectionDto user, Hake_WPF.CallCenterReference.MediaInformationDto mediaInfo, byte[] mediaData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/Ping", ReplyAction="http://tempuri.org/IWcfCallCenterService/PingResponse")]
        int Ping(int pingSequence);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/Ping", ReplyAction="http://tempuri.org/IWcfCallCenterService/PingResponse")]
        System.Threading.Tasks.Task<int> PingAsync(int pingSequence);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IWcfCallCenterServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/ActiveConnectionsUpdated", ReplyAction="http://tempuri.org/IWcfCallCenterService/ActiveConnectionsUpdatedResponse")]
        void ActiveConnectionsUpdated(Hake_WPF.CallCenterReference.ConnectionDto[] updatedConnections);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/AudioVideoReceived", ReplyAction="http://tempuri.org/IWcfCallCenterService/AudioVideoReceivedResponse")]
        void AudioVideoReceived(string sourceGuid, Hake_WPF.CallCenterReference.MediaInformationDto mediaInfo, byte[] mediaData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWcfCallCenterService/MeasurementDataReceived", ReplyAction="http://tempuri.org/IWcfCallCenterService/MeasurementDataReceivedResponse")]
        void MeasurementDataReceived(string sourceGuid, Hake_WPF.CallCenterReference.MeasurementInstrumentDto instrument, byte[] measurementData);
    }
}
