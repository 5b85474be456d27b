namespace X100GFlashDongle_1.ISSOServices {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationResponseCodes", Namespace="http://schemas.datacontract.org/2004/07/SSOXML.Response")]
    public enum AuthenticationResponseCodes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = -9999,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TooFewProducts = -920,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TooManyProducts = -910,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpiredToken = -901,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BadToken = -900,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCredentials = -700,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoginBlocked = -710,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountMaintenance = -720,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordChangeRequired = -600,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordResetRequestNotCompleted = -511,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordResetRequestNotSent = -510,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordTooShort = -501,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordTooLong = -500,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceNotFound = -420,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceNotVerified = -410,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceNotAllowed = -400,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductAccessDenied = -120,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebAccessDenied = -110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownProduct = -100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewDevice = 700,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TwoStepAuthenticationRequired = 770,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordChangeSuccessful = 800,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordResetRequestSent = 810,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoginSuccess = 1000,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductServerState", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    public enum ProductServerState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Available = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SyncLocked = 10,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PinEntryStatus", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.SharedDataTypes.Authorization" +
        "")]
    public enum PinEntryStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PinEntryRequired = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PinEntryNotRequired = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TooManyFailedPinAttempts = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PinInvalid = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PinInvalidNewPinGenerated = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PinInvalidAccountLocked = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PinValidated = 6,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductCompatibilityType", Namespace="http://schemas.datacontract.org/2004/07/SSOXML.Response")]
    public enum ProductCompatibilityType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = -9999,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TooOld = -100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoVersionCheck = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastWarning = 800,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LowWarning = 900,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Match = 1000,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Customer", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class Customer : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CustomerIdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CustomerId {
            get {
                return this.CustomerIdField;
            }
            set {
                this.CustomerIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SSOUserItem", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class SSOUserItem : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private X100GFlashDongle_1.ISSOServices.Customer CustomerField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public X100GFlashDongle_1.ISSOServices.Customer Customer {
            get {
                return this.CustomerField;
            }
            set {
                this.CustomerField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SSOUserItemExtended", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class SSOUserItemExtended : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private X100GFlashDongle_1.ISSOServices.SSOUserItemExtended.LoginStates LoginStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private X100GFlashDongle_1.ISSOServices.SSOUserItem UserItemField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public X100GFlashDongle_1.ISSOServices.SSOUserItemExtended.LoginStates LoginState {
            get {
                return this.LoginStateField;
            }
            set {
                this.LoginStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public X100GFlashDongle_1.ISSOServices.SSOUserItem UserItem {
            get {
                return this.UserItemField;
            }
            set {
                this.UserItemField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="SSOUserItemExtended.LoginStates", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
        public enum LoginStates : int {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            NotLoggedIn = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            LoggedIn = 1,
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SSOResponse", Namespace="http://schemas.datacontract.org/2004/07/SSOXML.Response")]
    [System.SerializableAttribute()]
    public partial class SSOResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UserAuthorizedProduct", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class UserAuthorizedProduct : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PasswordChangeResult", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class PasswordChangeResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenValidatedUser", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class TokenValidatedUser : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncLockResults", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class SyncLockResults : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncUnlockResults", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class SyncUnlockResults : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionData", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class ConnectionData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BasicUserInformation", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class BasicUserInformation : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UserGroup", Namespace="http://schemas.datacontract.org/2004/07/SSOServices.Models.Authorization")]
    [System.SerializableAttribute()]
    public partial class UserGroup : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ISSOServices.ISSOServices")]
    public interface ISSOServices {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/Login", ReplyAction="http://tempuri.org/ISSOServices/LoginResponse")]
        X100GFlashDongle_1.ISSOServices.SSOUserItem Login();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/Login", ReplyAction="http://tempuri.org/ISSOServices/LoginResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.SSOUserItem> LoginAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/Login2", ReplyAction="http://tempuri.org/ISSOServices/Login2Response")]
        X100GFlashDongle_1.ISSOServices.SSOUserItemExtended Login2();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/Login2", ReplyAction="http://tempuri.org/ISSOServices/Login2Response")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.SSOUserItemExtended> Login2Async();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/Login3", ReplyAction="http://tempuri.org/ISSOServices/Login3Response")]
        X100GFlashDongle_1.ISSOServices.SSOUserItemExtended Login3(System.Guid DeviceGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/Login3", ReplyAction="http://tempuri.org/ISSOServices/Login3Response")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.SSOUserItemExtended> Login3Async(System.Guid DeviceGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/TwoStepAuthLogin", ReplyAction="http://tempuri.org/ISSOServices/TwoStepAuthLoginResponse")]
        X100GFlashDongle_1.ISSOServices.SSOUserItem TwoStepAuthLogin(string authCode, bool extendUsage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/TwoStepAuthLogin", ReplyAction="http://tempuri.org/ISSOServices/TwoStepAuthLoginResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.SSOUserItem> TwoStepAuthLoginAsync(string authCode, bool extendUsage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/SSOLogin", ReplyAction="http://tempuri.org/ISSOServices/SSOLoginResponse")]
        X100GFlashDongle_1.ISSOServices.SSOResponse SSOLogin(string requestFile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/SSOLogin", ReplyAction="http://tempuri.org/ISSOServices/SSOLoginResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.SSOResponse> SSOLoginAsync(string requestFile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetHealth", ReplyAction="http://tempuri.org/ISSOServices/GetHealthResponse")]
        string GetHealth();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetHealth", ReplyAction="http://tempuri.org/ISSOServices/GetHealthResponse")]
        System.Threading.Tasks.Task<string> GetHealthAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GenerateToken", ReplyAction="http://tempuri.org/ISSOServices/GenerateTokenResponse")]
        System.Nullable<System.Guid> GenerateToken(System.Guid productId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GenerateToken", ReplyAction="http://tempuri.org/ISSOServices/GenerateTokenResponse")]
        System.Threading.Tasks.Task<System.Nullable<System.Guid>> GenerateTokenAsync(System.Guid productId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/SaveUserUrlByGuid", ReplyAction="http://tempuri.org/ISSOServices/SaveUserUrlByGuidResponse")]
        System.Guid SaveUserUrlByGuid(string Url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/SaveUserUrlByGuid", ReplyAction="http://tempuri.org/ISSOServices/SaveUserUrlByGuidResponse")]
        System.Threading.Tasks.Task<System.Guid> SaveUserUrlByGuidAsync(string Url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetUserUrlByGuid", ReplyAction="http://tempuri.org/ISSOServices/GetUserUrlByGuidResponse")]
        string GetUserUrlByGuid(System.Guid guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetUserUrlByGuid", ReplyAction="http://tempuri.org/ISSOServices/GetUserUrlByGuidResponse")]
        System.Threading.Tasks.Task<string> GetUserUrlByGuidAsync(System.Guid guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GenerateTokenWithDuration", ReplyAction="http://tempuri.org/ISSOServices/GenerateTokenWithDurationResponse")]
        System.Nullable<System.Guid> GenerateTokenWithDuration(System.Guid productId, int durationInMins);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GenerateTokenWithDuration", ReplyAction="http://tempuri.org/ISSOServices/GenerateTokenWithDurationResponse")]
        System.Threading.Tasks.Task<System.Nullable<System.Guid>> GenerateTokenWithDurationAsync(System.Guid productId, int durationInMins);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetUserAuthorizedProducts", ReplyAction="http://tempuri.org/ISSOServices/GetUserAuthorizedProductsResponse")]
        X100GFlashDongle_1.ISSOServices.UserAuthorizedProduct[] GetUserAuthorizedProducts();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetUserAuthorizedProducts", ReplyAction="http://tempuri.org/ISSOServices/GetUserAuthorizedProductsResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.UserAuthorizedProduct[]> GetUserAuthorizedProductsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetSsoBuildVersion", ReplyAction="http://tempuri.org/ISSOServices/GetSsoBuildVersionResponse")]
        string GetSsoBuildVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetSsoBuildVersion", ReplyAction="http://tempuri.org/ISSOServices/GetSsoBuildVersionResponse")]
        System.Threading.Tasks.Task<string> GetSsoBuildVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/ChangePassword", ReplyAction="http://tempuri.org/ISSOServices/ChangePasswordResponse")]
        X100GFlashDongle_1.ISSOServices.PasswordChangeResult ChangePassword(string encryptedCurrentPassword, string encryptedNewPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/ChangePassword", ReplyAction="http://tempuri.org/ISSOServices/ChangePasswordResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.PasswordChangeResult> ChangePasswordAsync(string encryptedCurrentPassword, string encryptedNewPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/ValidateToken", ReplyAction="http://tempuri.org/ISSOServices/ValidateTokenResponse")]
        X100GFlashDongle_1.ISSOServices.TokenValidatedUser ValidateToken(string token, int productId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/ValidateToken", ReplyAction="http://tempuri.org/ISSOServices/ValidateTokenResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.TokenValidatedUser> ValidateTokenAsync(string token, int productId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetCustomerLogo", ReplyAction="http://tempuri.org/ISSOServices/GetCustomerLogoResponse")]
        byte[] GetCustomerLogo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetCustomerLogo", ReplyAction="http://tempuri.org/ISSOServices/GetCustomerLogoResponse")]
        System.Threading.Tasks.Task<byte[]> GetCustomerLogoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/ValidateTokenByProductGuid", ReplyAction="http://tempuri.org/ISSOServices/ValidateTokenByProductGuidResponse")]
        X100GFlashDongle_1.ISSOServices.TokenValidatedUser ValidateTokenByProductGuid(string token, System.Guid productGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/ValidateTokenByProductGuid", ReplyAction="http://tempuri.org/ISSOServices/ValidateTokenByProductGuidResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.TokenValidatedUser> ValidateTokenByProductGuidAsync(string token, System.Guid productGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UserRequiresPinEntry", ReplyAction="http://tempuri.org/ISSOServices/UserRequiresPinEntryResponse")]
        X100GFlashDongle_1.ISSOServices.PinEntryStatus UserRequiresPinEntry(string deviceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UserRequiresPinEntry", ReplyAction="http://tempuri.org/ISSOServices/UserRequiresPinEntryResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.PinEntryStatus> UserRequiresPinEntryAsync(string deviceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UserPinIsValidForDevice", ReplyAction="http://tempuri.org/ISSOServices/UserPinIsValidForDeviceResponse")]
        X100GFlashDongle_1.ISSOServices.PinEntryStatus UserPinIsValidForDevice(string deviceId, string pin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UserPinIsValidForDevice", ReplyAction="http://tempuri.org/ISSOServices/UserPinIsValidForDeviceResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.PinEntryStatus> UserPinIsValidForDeviceAsync(string deviceId, string pin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/LockProductForSync", ReplyAction="http://tempuri.org/ISSOServices/LockProductForSyncResponse")]
        X100GFlashDongle_1.ISSOServices.SyncLockResults LockProductForSync(System.Guid productGuid, System.Guid customerGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/LockProductForSync", ReplyAction="http://tempuri.org/ISSOServices/LockProductForSyncResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.SyncLockResults> LockProductForSyncAsync(System.Guid productGuid, System.Guid customerGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UnlockProductForSync", ReplyAction="http://tempuri.org/ISSOServices/UnlockProductForSyncResponse")]
        X100GFlashDongle_1.ISSOServices.SyncUnlockResults UnlockProductForSync(System.Guid productGuid, System.Guid customerGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UnlockProductForSync", ReplyAction="http://tempuri.org/ISSOServices/UnlockProductForSyncResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.SyncUnlockResults> UnlockProductForSyncAsync(System.Guid productGuid, System.Guid customerGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetConnectionsForCustomer", ReplyAction="http://tempuri.org/ISSOServices/GetConnectionsForCustomerResponse")]
        X100GFlashDongle_1.ISSOServices.ConnectionData[] GetConnectionsForCustomer(System.Guid customerGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetConnectionsForCustomer", ReplyAction="http://tempuri.org/ISSOServices/GetConnectionsForCustomerResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.ConnectionData[]> GetConnectionsForCustomerAsync(System.Guid customerGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetUsersForMyCustomer", ReplyAction="http://tempuri.org/ISSOServices/GetUsersForMyCustomerResponse")]
        X100GFlashDongle_1.ISSOServices.BasicUserInformation[] GetUsersForMyCustomer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetUsersForMyCustomer", ReplyAction="http://tempuri.org/ISSOServices/GetUsersForMyCustomerResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.BasicUserInformation[]> GetUsersForMyCustomerAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetUsersForMyCustomerExtended", ReplyAction="http://tempuri.org/ISSOServices/GetUsersForMyCustomerExtendedResponse")]
        X100GFlashDongle_1.ISSOServices.BasicUserInformation[] GetUsersForMyCustomerExtended();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetUsersForMyCustomerExtended", ReplyAction="http://tempuri.org/ISSOServices/GetUsersForMyCustomerExtendedResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.BasicUserInformation[]> GetUsersForMyCustomerExtendedAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetGroupsForMyCustomer", ReplyAction="http://tempuri.org/ISSOServices/GetGroupsForMyCustomerResponse")]
        X100GFlashDongle_1.ISSOServices.UserGroup[] GetGroupsForMyCustomer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetGroupsForMyCustomer", ReplyAction="http://tempuri.org/ISSOServices/GetGroupsForMyCustomerResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.UserGroup[]> GetGroupsForMyCustomerAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetMySSOGroups", ReplyAction="http://tempuri.org/ISSOServices/GetMySSOGroupsResponse")]
        X100GFlashDongle_1.ISSOServices.UserGroup[] GetMySSOGroups();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/GetMySSOGroups", ReplyAction="http://tempuri.org/ISSOServices/GetMySSOGroupsResponse")]
        System.Threading.Tasks.Task<X100GFlashDongle_1.ISSOServices.UserGroup[]> GetMySSOGroupsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UpdateUsersTCScoutRole", ReplyAction="http://tempuri.org/ISSOServices/UpdateUsersTCScoutRoleResponse")]
        bool UpdateUsersTCScoutRole(int[] UserIds, int RoleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UpdateUsersTCScoutRole", ReplyAction="http://tempuri.org/ISSOServices/UpdateUsersTCScoutRoleResponse")]
        System.Threading.Tasks.Task<bool> UpdateUsersTCScoutRoleAsync(int[] UserIds, int RoleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UpdateUsersStatus", ReplyAction="http://tempuri.org/ISSOServices/UpdateUsersStatusResponse")]
        bool UpdateUsersStatus(int[] UserIds, bool isActive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISSOServices/UpdateUsersStatus", ReplyAction="http://tempuri.org/ISSOServices/UpdateUsersStatusResponse")]
        System.Threading.Tasks.Task<bool> UpdateUsersStatusAsync(int[] UserIds, bool isActive);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SSOServicesClient : System.ServiceModel.ClientBase<X100GFlashDongle_1.ISSOServices.ISSOServices> {
        
        public SSOServicesClient() {
        }
        
        public SSOServicesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SSOServicesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SSOServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SSOServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public X100GFlashDongle_1.ISSOServices.SSOUserItemExtended Login3(System.Guid DeviceGuid) {
            return base.Channel.Login3(DeviceGuid);
        }
    }
}
