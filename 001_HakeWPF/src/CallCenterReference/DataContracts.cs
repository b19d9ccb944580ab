namespace Hake_WPF.CallCenterReference {
    using System;
    using System.Runtime.Serialization;

    // Data contracts of the call-centre service that the client uses, with the members it reads and sets.

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    public class CallCenterConnectionDto {
        [DataMember] public string ConnectionGuid { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    public class UserCredentialsDto {
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Password { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    public class EmergencyTypeDto {
        [DataMember] public string TypeName { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    public class LocationInformationDto {
        [DataMember] public double Latitude { get; set; }
        [DataMember] public double Longitude { get; set; }
        [DataMember] public double AccuracyMeters { get; set; }
        [DataMember] public DateTimeOffset AcquisitionTime { get; set; }
        [DataMember] public LocationTypeDto LocationType { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    public class MeasurementInstrumentDto {
        [DataMember] public MeasurementInstrumentTypeDto DeviceType { get; set; }
        [DataMember] public int DataSamplesPerSecond { get; set; }
        [DataMember] public int DataSampleSize { get; set; }
        [DataMember] public int DataHeaderLength { get; set; }
        [DataMember] public bool HeaderRepeatsOnEveryPacket { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    public class MobileDeviceInformationDto {
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    public class PersonalInformationDto {
        [DataMember] public string StreetAddress { get; set; }
        [DataMember] public string Locality { get; set; }
        [DataMember] public int PostalCode { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/HalyriServer.Model.Transfer")]
    public class TextMessageDto {
        [DataMember] public DateTime TimeStamp { get; set; }
        [DataMember] public string Originator { get; set; }
        [DataMember] public string Content { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
    public class ParameterFault {
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
    public class ConnectionFault {
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TeltavoServer.Services.Exceptions")]
    public class TargetStateFault {
    }
}
