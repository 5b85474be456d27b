namespace X100GFlashDongle_1.ILicensingServices {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseProcessStatus", Namespace="http://schemas.datacontract.org/2004/07/SsoCommon.Models.Licensing")]
    public enum LicenseProcessStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotloggedIn = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidXml = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorizedForCustomer = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LicenseNotFound = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAuthorizedForSigning = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OverLicenseAllotment = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseType", Namespace="http://schemas.datacontract.org/2004/07/SsoCommon.Models.Licensing")]
    public enum LicenseType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Node = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Service = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kiosk = 3,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseInsertResult", Namespace="http://schemas.datacontract.org/2004/07/SsoCommon.Models.Licensing")]
    [System.SerializableAttribute()]
    public partial class LicenseInsertResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerLicense", Namespace="http://schemas.datacontract.org/2004/07/SsoCommon.Models.Licensing")]
    [System.SerializableAttribute()]
    public partial class CustomerLicense : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private X100GFlashDongle_1.ILicensingServices.LicenseType TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XmlField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public X100GFlashDongle_1.ILicensingServices.LicenseType Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Xml {
            get {
                return this.XmlField;
            }
            set {
                this.XmlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ILicensingServices.ILicensingServices")]
    public interface ILicensingServices {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/GetPublicKey", ReplyAction="http://tempuri.org/ILicensingServices/GetPublicKeyResponse")]
        string GetPublicKey();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/GetPublicKey", ReplyAction="http://tempuri.org/ILicensingServices/GetPublicKeyResponse")]
        System.Threading.Tasks.Task<string> GetPublicKeyAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/AddLicense", ReplyAction="http://tempuri.org/ILicensingServices/AddLicenseResponse")]
        X100GFlashDongle_1.ILicensingServices.LicenseInsertResult AddLicense(System.Nullable<System.Guid> licenseId, int customerId, X100GFlashDongle_1.ILicensingServices.LicenseType type, string xml, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/AddLicense", ReplyAction="http://tempuri.org/ILicensingServices/AddLicenseResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ILicensingServices.LicenseInsertResult> AddLicenseAsync(System.Nullable<System.Guid> licenseId, int customerId, X100GFlashDongle_1.ILicensingServices.LicenseType type, string xml, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/GetLicensesForCustomer", ReplyAction="http://tempuri.org/ILicensingServices/GetLicensesForCustomerResponse")]
        X100GFlashDongle_1.ILicensingServices.CustomerLicense[] GetLicensesForCustomer(string customerId, bool includeDeletedLicenses);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/GetLicensesForCustomer", ReplyAction="http://tempuri.org/ILicensingServices/GetLicensesForCustomerResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ILicensingServices.CustomerLicense[]> GetLicensesForCustomerAsync(string customerId, bool includeDeletedLicenses);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/GetCustomizedLicensesForCustomer", ReplyAction="http://tempuri.org/ILicensingServices/GetCustomizedLicensesForCustomerResponse")]
        X100GFlashDongle_1.ILicensingServices.CustomerLicense[] GetCustomizedLicensesForCustomer(string customerId, bool includeClientLicenses, bool includeServiceLicenses, bool includeKioskLicenses, bool includeDeletedLicenses);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/GetCustomizedLicensesForCustomer", ReplyAction="http://tempuri.org/ILicensingServices/GetCustomizedLicensesForCustomerResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ILicensingServices.CustomerLicense[]> GetCustomizedLicensesForCustomerAsync(string customerId, bool includeClientLicenses, bool includeServiceLicenses, bool includeKioskLicenses, bool includeDeletedLicenses);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/GetLicenseById", ReplyAction="http://tempuri.org/ILicensingServices/GetLicenseByIdResponse")]
        X100GFlashDongle_1.ILicensingServices.CustomerLicense GetLicenseById(string licenseId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/GetLicenseById", ReplyAction="http://tempuri.org/ILicensingServices/GetLicenseByIdResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ILicensingServices.CustomerLicense> GetLicenseByIdAsync(string licenseId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/SignLicense", ReplyAction="http://tempuri.org/ILicensingServices/SignLicenseResponse")]
        X100GFlashDongle_1.ILicensingServices.LicenseProcessStatus SignLicense(string licenseId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/SignLicense", ReplyAction="http://tempuri.org/ILicensingServices/SignLicenseResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ILicensingServices.LicenseProcessStatus> SignLicenseAsync(string licenseId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/UnSignLicense", ReplyAction="http://tempuri.org/ILicensingServices/UnSignLicenseResponse")]
        X100GFlashDongle_1.ILicensingServices.LicenseProcessStatus UnSignLicense(string licenseId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/UnSignLicense", ReplyAction="http://tempuri.org/ILicensingServices/UnSignLicenseResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ILicensingServices.LicenseProcessStatus> UnSignLicenseAsync(string licenseId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/UpdateLicenseComment", ReplyAction="http://tempuri.org/ILicensingServices/UpdateLicenseCommentResponse")]
        X100GFlashDongle_1.ILicensingServices.LicenseProcessStatus UpdateLicenseComment(string licenseId, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/UpdateLicenseComment", ReplyAction="http://tempuri.org/ILicensingServices/UpdateLicenseCommentResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ILicensingServices.LicenseProcessStatus> UpdateLicenseCommentAsync(string licenseId, string comments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/DeleteLicense", ReplyAction="http://tempuri.org/ILicensingServices/DeleteLicenseResponse")]
        X100GFlashDongle_1.ILicensingServices.LicenseProcessStatus DeleteLicense(string licenseId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicensingServices/DeleteLicense", ReplyAction="http://tempuri.org/ILicensingServices/DeleteLicenseResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ILicensingServices.LicenseProcessStatus> DeleteLicenseAsync(string licenseId);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LicensingServicesClient : System.ServiceModel.ClientBase<X100GFlashDongle_1.ILicensingServices.ILicensingServices> {
        
        public LicensingServicesClient() {
        }
        
        public LicensingServicesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LicensingServicesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicensingServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicensingServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetPublicKey() {
            return base.Channel.GetPublicKey();
        }
        
        public X100GFlashDongle_1.ILicensingServices.CustomerLicense[] GetCustomizedLicensesForCustomer(string customerId, bool includeClientLicenses, bool includeServiceLicenses, bool includeKioskLicenses, bool includeDeletedLicenses) {
            return base.Channel.GetCustomizedLicensesForCustomer(customerId, includeClientLicenses, includeServiceLicenses, includeKioskLicenses, includeDeletedLicenses);
        }
    }
}
