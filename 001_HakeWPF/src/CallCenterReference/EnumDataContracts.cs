#pragma warning disable 1591

namespace Hake_WPF.CallCenterReference {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="LocationTypeDto", Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum LocationTypeDto : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Initial = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Response = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Movement = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserSpecified = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MeasurementInstrumentTypeDto", Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MeasurementInstrumentTypeDto : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ECG = 0,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MediaTypeDto", Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MediaTypeDto : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wave = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Jpeg = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AAC = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        H264 = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MP4 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Opus = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Speex = 6,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoteActionDto", Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum RemoteActionDto : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        requestLocation = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        requestDeviceStatusinformation = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        requestShowLocationMap = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        requestInstrumentList = 3,
    }
}

#pragma warning restore 1591
