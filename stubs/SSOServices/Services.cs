// Stand-in for the SSO and licensing web services that the program signs in against (the vendor's
// servers are not available). One console program hosts both over basicHttpBinding at the
// addresses of X100GFlashDongle1/App.config, with the operations GALDELOR_SSO calls and the
// data contracts of that program's service references:
// SSOServices.svc Login3 answers LoggedIn when the request's "Authorization: Basic2 <base64 of
// user:password>" header, which the program's message inspector adds, carries one of the
// user:password pairs given on the command line, the customer id being the pair's position there
// (1 for the first); NotLoggedIn otherwise.
// LicensingServices.svc GetPublicKey answers the public half of an RSA key pair made at start;
// GetCustomizedLicensesForCustomer answers no licence, as a licence server stand-in always refuses.
//
//     mono SSOServices.exe user:password [user:password ...]

using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using EldaVo;
using X100GFlashDongle_1.ILicensingServices;
using X100GFlashDongle_1.ISSOServices;

namespace SSOServices
{
    /// <summary>
    /// The sign-in operation of the SSO service, as the program's ISSOServices reference calls it.
    /// </summary>
    [ServiceContract(Name = "ISSOServices")]
    public interface ISignInService
    {
        [OperationContract(Action = "http://tempuri.org/ISSOServices/Login3", ReplyAction = "http://tempuri.org/ISSOServices/Login3Response")]
        SSOUserItemExtended Login3(Guid DeviceGuid);
    }

    /// <summary>
    /// The operations of the licensing service that the program's ILicensingServices reference calls.
    /// </summary>
    [ServiceContract(Name = "ILicensingServices")]
    public interface ILicenseService
    {
        [OperationContract(Action = "http://tempuri.org/ILicensingServices/GetPublicKey", ReplyAction = "http://tempuri.org/ILicensingServices/GetPublicKeyResponse")]
        string GetPublicKey();

        [OperationContract(Action = "http://tempuri.org/ILicensingServices/GetCustomizedLicensesForCustomer", ReplyAction = "http://tempuri.org/ILicensingServices/GetCustomizedLicensesForCustomerResponse")]
        CustomerLicense[] GetCustomizedLicensesForCustomer(string customerId, bool includeClientLicenses, bool includeServiceLicenses, bool includeKioskLicenses, bool includeDeletedLicenses);
    }

    /// <summary>
    /// Both services, one instance for every request.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Services : ISignInService, ILicenseService
    {
        #region Variables

        private const string Scheme = "Basic2 ";

        private readonly string[] accounts;
        private readonly string publicKey;

        #endregion

        #region Class

        /// <summary>
        /// Takes the accounts as "user:password" pairs and makes the key pair.
        /// </summary>
        public Services(string[] accounts)
        {
            this.accounts = accounts;
            string privateKey;
            SignVerify.GetKeys(out publicKey, out privateKey);
        }

        #endregion

        #region Members

        /// <summary>
        /// LoggedIn with the customer id of the account that the Authorization header names, or
        /// NotLoggedIn when it names none.
        /// </summary>
        public SSOUserItemExtended Login3(Guid DeviceGuid)
        {
            var request = (HttpRequestMessageProperty)OperationContext.Current.IncomingMessageProperties[HttpRequestMessageProperty.Name];
            string authorization = request.Headers[HttpRequestHeader.Authorization] ?? "";
            int account = -1;
            if (authorization.StartsWith(Scheme, StringComparison.Ordinal))
                account = Array.IndexOf(accounts, Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(Scheme.Length))));

            if (account < 0)
                return new SSOUserItemExtended { LoginState = SSOUserItemExtended.LoginStates.NotLoggedIn };
            return new SSOUserItemExtended
            {
                LoginState = SSOUserItemExtended.LoginStates.LoggedIn,
                UserItem = new SSOUserItem { Customer = new Customer { CustomerId = account + 1 } }
            };
        }

        /// <summary>
        /// The public half of the key pair made at start, as RSA key XML.
        /// </summary>
        public string GetPublicKey()
        {
            return publicKey;
        }

        /// <summary>
        /// No licence, whoever asks.
        /// </summary>
        public CustomerLicense[] GetCustomizedLicensesForCustomer(string customerId, bool includeClientLicenses, bool includeServiceLicenses, bool includeKioskLicenses, bool includeDeletedLicenses)
        {
            return new CustomerLicense[0];
        }

        #endregion

        #region Program

        /// <summary>
        /// Hosts both services until the process is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            var host = new ServiceHost(new Services(args), new Uri("http://localhost:8733/"));
            host.AddServiceEndpoint(typeof(ISignInService), new BasicHttpBinding(), "SSOServices.svc");
            host.AddServiceEndpoint(typeof(ILicenseService), new BasicHttpBinding(), "LicensingServices.svc");
            host.Open();
            Console.WriteLine("Listening at {0} for {1} account(s); Ctrl+C stops.",
                string.Join(", ", host.Description.Endpoints.Select(e => e.Address.Uri)), args.Length);
            Thread.Sleep(Timeout.Infinite);
        }

        #endregion
    }
}
