/*
 * Decides whether the current Windows user holds an unexpired license, using a sign-on server when
 * it answers and files cached in the user's application data folder when it does not. isSSOValid
 * puts the user's credentials in a static field, and MyBehavior attaches MyInspector to both
 * service clients, so every request sent afterwards carries those credentials in an Authorization
 * header. A successful server login rewrites the protected credential file and searches the
 * server's licenses for a signed one for the expected product, caching its XML in the license
 * file. Without such a license the cached license file is verified instead, and the method returns
 * true only when a verified license has an expiry later than now.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Xml;
using EldaVo.LicenseManager;
using X100GFlashDongle_1.ILicensingServices;
using X100GFlashDongle_1.ISSOServices;

namespace X100GFlashDongle_1
{
    /// <summary>
    /// Each instance only holds the two file paths, while the credentials sent to the services live
    /// in a static field, so all instances share them.
    /// </summary>
    class GALDELOR_SSO
    {
        #region Variables

        private string envPath, licPath, credPath;
        /// <summary>
        /// The .lic file holds plain license XML text, and the .crd file holds user-scoped
        /// protected bytes of a small XML record.
        /// </summary>
        private string licName = "ThunderWelneria.lic", credName = "ThunderWelneria.crd";

        #endregion

        #region Class

        public GALDELOR_SSO()
        {

            // grab the licensing path to determine if a license file exists
            envPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Both paths are fixed here in the per-user application data folder, so the files
            // belong to the signed-in Windows user.
            licPath = Path.Combine(envPath, licName);
            credPath = Path.Combine(envPath, credName);

        }

        #endregion

        #region Helpers

        //-------------------------------------------------------------
        //  Adds an Authorization header carrying the stored
        //  credentials to every outgoing service request.
        //-------------------------------------------------------------
        private class MyBehavior : IEndpointBehavior
        {
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
            {
                // The inspector is what adds the header; the other interface members are left
                // empty because only the outgoing client side needs to change.
                clientRuntime.MessageInspectors.Add(new MyInspector());
            }

            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

            public void Validate(ServiceEndpoint endpoint) { }
        }

        private class MyInspector : IClientMessageInspector
        {
            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                HttpRequestMessageProperty httpRequestMessage;
                object httpRequestMessageObject;
                // The static field is read at send time, so whatever isSSOValid has stored last,
                // from its arguments or from the .crd file, is what goes out; for example "a:b"
                // becomes UTF-8 bytes and then "Basic2 YTpi".
                byte[] messageBytes = Encoding.UTF8.GetBytes(credentials.ToCharArray());
                // If the message already has an HTTP property, the header is set on it; otherwise
                // a new property is added so the header still reaches the HTTP transport.
                if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out httpRequestMessageObject))
                {
                    httpRequestMessage = httpRequestMessageObject as HttpRequestMessageProperty;
                    httpRequestMessage.Headers[HttpRequestHeader.Authorization] = "Basic2 " + Convert.ToBase64String(messageBytes);
                }
                else
                {
                    httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers[HttpRequestHeader.Authorization] = "Basic2 " + Convert.ToBase64String(messageBytes);
                    request.Properties.Add(HttpRequestMessageProperty.Name, httpRequestMessage);
                }
                // No correlation state is needed because AfterReceiveReply does nothing with the
                // reply.
                return null;
            }

            public void AfterReceiveReply(ref Message m, object o) { }
        }

        #endregion

        #region Members

        // creates a globalized variable
        static private string credentials = "";

        private byte[] GetBytes(string str)
        {
            // Copies the raw UTF-16 code units, two bytes per char, so "ab" becomes 4 bytes;
            // GetString reverses this for the .crd contents.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        private string GetString(byte[] bytes)
        {
            // The char count is half the byte count, matching the layout that GetBytes writes.
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }

        public bool isSSOValid(string userID, string userPassword)
        {

            // store user ID and password in globalized variable
            credentials = userID + ":" + userPassword;

            // create instances of LicensingServices client and SSOServices client
            LicensingServicesClient licensingServicesClient = new LicensingServicesClient();
            // Both clients get the header behavior before any call, because the login and the
            // license calls all need the credentials.
            licensingServicesClient.Endpoint.EndpointBehaviors.Add(new MyBehavior());

            SSOServicesClient ssoServicesClient = new SSOServicesClient();
            ssoServicesClient.Endpoint.EndpointBehaviors.Add(new MyBehavior());

            // initialize variables
            SSOUserItemExtended ssoUserItemExtended = null;
            CustomerLicense customerLicense = null;
            bool pending = false;
            bool loggedIn = false;
            // Stays true unless the server reports a logged-in state, and picks the message at the
            // end when no license is found.
            bool didNotReachSSOServices = true;
            DateTime expires = DateTime.MinValue;
            // Despite its name, this holds the customer id, from the .crd file, the login reply or
            // a license's Customer attribute.
            string invalidCredentials = string.Empty;
            string pubKey = string.Empty;
            bool customerLicenseObtained = false;


            // Read in credentials from .crd file if file exists
            if (File.Exists(credPath))
            {
                FileInfo credFile = new FileInfo(credPath);
                byte[] credFileBytes = new byte[credFile.Length];
                BinaryReader credFileBinaryReader = new BinaryReader(credFile.OpenRead());
                credFileBinaryReader.Read(credFileBytes, 0, (int)credFile.Length);

                // Unprotect the data bytes by unencrypting
                byte[] returnBytes = System.Security.Cryptography.ProtectedData.Unprotect(credFileBytes, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
                
                // Unprotect uses the current-user scope, matching Protect below, so only the same
                // Windows account can read the file back.
                string credFileString = GetString(returnBytes);
                XmlDocument credFileXmlDocument = new XmlDocument();
                credFileXmlDocument.LoadXml(credFileString);

                XmlNodeList credNodeList = credFileXmlDocument.GetElementsByTagName("credentials");
                if (credNodeList != null)
                {
                    // When the .crd file exists, its stored credentials replace the ones passed
                    // in, so the login call sends the stored pair; the element names match the
                    // string built further down.
                    credentials = credNodeList[0].InnerText;
                    credNodeList = credFileXmlDocument.GetElementsByTagName("customerId");
                    invalidCredentials = credNodeList[0].InnerText;
                    credNodeList = credFileXmlDocument.GetElementsByTagName("pubKey");
                    // InnerXml keeps the key's markup as it was inserted into the record.
                    pubKey = credNodeList[0].InnerXml;
                }

                credFileBinaryReader.Close();
            }

            // grab the latest login information from the SSO server
            try
            {
                // Any exception from the login call is treated like no login, leaving
                // didNotReachSSOServices true.
                ssoUserItemExtended = ssoServicesClient.Login3(new Guid("00000000-0000-0000-0000-000000000000"));
            }
            catch
            {
                ssoUserItemExtended = null;
            }

            // test to see if LoggedIn
            if (ssoUserItemExtended != null && ssoUserItemExtended.LoginState == SSOUserItemExtended.LoginStates.LoggedIn)
            {
                loggedIn = true;
                didNotReachSSOServices = false;
                // The server's customer id and public key go into LicenseServiceBase and into the
                // locals, so the .crd record and later checks use current values.
                LicenseServiceBase.customerId = ssoUserItemExtended.UserItem.Customer.CustomerId.ToString();
                LicenseServiceBase.pubKey = licensingServicesClient.GetPublicKey();
                pubKey = LicenseServiceBase.pubKey;
                invalidCredentials = LicenseServiceBase.customerId;

                // delete .crd file if it already exists, will rewrite with data from the SSO server
                if (File.Exists(credPath))
                    File.Delete(credPath);

                // The old file is deleted first because OpenWrite does not truncate, so a shorter
                // new record would otherwise keep stale trailing bytes.
                string uniqueString = String.Format("<top><credentials>{0}</credentials><customerId>{1}</customerId><pubKey>{2}</pubKey></top>", credentials, invalidCredentials, LicenseServiceBase.pubKey);
                byte[] uniqueStringEncrypted = GetBytes(uniqueString);
                byte[] protectedBytes = System.Security.Cryptography.ProtectedData.Protect(uniqueStringEncrypted, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
                FileInfo newFile = new FileInfo(credPath);
                BinaryWriter writeStream = new BinaryWriter(newFile.OpenWrite());
                writeStream.Write(protectedBytes, 0, protectedBytes.Length);
                writeStream.Close();


                // Only Service licences whose Product's first attribute is "ThunderWelneria" are
                // considered from this list.
                CustomerLicense[] customerLicenses = licensingServicesClient.GetCustomizedLicensesForCustomer(ssoUserItemExtended.UserItem.Customer.CustomerId.ToString(), false, true, false, false);
                // The search keeps only Service licenses whose Product's first attribute is the
                // expected name, and stops at the first one whose signature verifies.
                foreach (CustomerLicense cl in customerLicenses)
                {
                    // test to make sure the license is a service type license
                    if (cl.Type == LicenseType.Service)
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.LoadXml(cl.Xml);

                        XmlNode product = xmlDocument.SelectSingleNode("License/Product");
                        if (product != null && product.Attributes.Count > 0 && product.Attributes[0].Value.Equals("ThunderWelneria"))
                        {
                            // A matching product clears loggedIn, so the fallback branch below
                            // does not delete the cached license just because the server was
                            // reached.
                            loggedIn = false;

                            XmlNode customer = xmlDocument.SelectSingleNode("License/Customer");
                            if (customer != null && customer.Attributes.Count > 0)
                            {
                                invalidCredentials = LicenseServiceBase.customerId = customer.Attributes[0].Value.ToString();
                            }

                            XmlNodeList xmlSignature = xmlDocument.GetElementsByTagName("Signature");
                            if (xmlSignature != null && xmlSignature.Count > 0)
                            {
                                // A license with a Signature that fails verification does not stop
                                // the search; the loop goes on to the next license.
                                if (ApplicationLicenseService.Instance.PublicVerify(cl.Xml))
                                {
                                    XmlNode expireDateNode = xmlDocument.SelectSingleNode("License/Expires");
                                    if (expireDateNode != null && expireDateNode.Attributes.Count > 0)
                                    {
                                        // The expiry is parsed with the current culture and
                                        // compared to local time; a verified license already past
                                        // its expiry is still stored in customerLicense and
                                        // cached, but the method returns false.
                                        expires = DateTime.Parse(expireDateNode.Attributes[0].Value.ToString());
                                        customerLicense = cl;
                                        if (expires > DateTime.Now)
                                            customerLicenseObtained = true;
                                    }

                                    // The loop ends here even if the Expires node is missing, in
                                    // which case customerLicense stays null.
                                    break;
                                }
                            }
                            else
                            {
                                // A matching license without any Signature element marks approval
                                // as pending.
                                pending = true;
                            }
                        }
                    }
                }
            }

            // if server communication and login was successful, save customerLicense
            if (customerLicense != null)
            {

                // create or write file with new license
                if (File.Exists(licPath))
                {
                    FileInfo newFile = new FileInfo(licPath);
                    StreamReader readerStream = newFile.OpenText();
                    string licFileString = readerStream.ReadToEnd();
                    readerStream.Close();

                    // The cached file is replaced only when its text differs from the server's
                    // XML; identical text is left untouched.
                    if (!licFileString.Equals(customerLicense.Xml))
                    {
                        newFile.Delete();
                    }
                }

                if (!File.Exists(licPath))
                {
                    FileInfo newFile = new FileInfo(licPath);
                    StreamWriter writerStream = new StreamWriter(newFile.OpenWrite());
                    writerStream.Write(customerLicense.Xml);
                    writerStream.Close();

                }

            }
            // else you did not reach SSO services, but there is a license file and crd file make them login to it
            else if (File.Exists(licPath) && invalidCredentials != string.Empty && pubKey != string.Empty)
            {
                FileInfo newFile = new FileInfo(licPath);
                // Reaching this branch with loggedIn still true means the server login worked but
                // no license for the product was found; both that case and pending remove the
                // cached license.
                if (pending || loggedIn)
                {
                    if (pending)
                        Console.WriteLine("Licensing pending, Please wait for approval.", "Licensing");

                    newFile.Delete();

                }
                else
                {
                    // This path runs when the server was not reached, or when a matching license
                    // failed its signature check, and trusts only the cached file's own signature.
                    StreamReader readerStream = newFile.OpenText();
                    string licFileString = readerStream.ReadToEnd();
                    readerStream.Close();

                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(licFileString);

                    // The stored customer id and key are put back into LicenseServiceBase, as the
                    // server branch does, before the file is checked.
                    LicenseServiceBase.customerId = invalidCredentials;
                    LicenseServiceBase.pubKey = pubKey;

                    XmlNode customer = xmlDocument.SelectSingleNode("License/Customer");
                    if (customer != null && customer.Attributes.Count > 0)
                    {
                        invalidCredentials = LicenseServiceBase.customerId = customer.Attributes[0].Value.ToString();
                    }

                    if (ApplicationLicenseService.Instance.PublicVerify(licFileString))
                    {
                        XmlNode expireDateNode = xmlDocument.SelectSingleNode("License/Expires");
                        if (expireDateNode != null && expireDateNode.Attributes.Count > 0)
                        {
                            expires = DateTime.Parse(expireDateNode.Attributes[0].Value.ToString());
                            if (expires > DateTime.Now)
                                customerLicenseObtained = true;
                        }
                    }
                    else
                    {
                        // A cached file whose signature fails is deleted, so the next run cannot
                        // fall back to it.
                        newFile.Delete();
                    }

                }
            }
            else
            {
                // These branches only report why no license was found; the return value is still
                // decided by customerLicenseObtained below.
                if (didNotReachSSOServices)
                    Console.WriteLine("Could not reach SSO Services.  Please check configuration or try later.", "Licensing");
                else if (pending)
                    Console.WriteLine("Licensing pending, Please wait for approval.", "Licensing");
                else if (invalidCredentials != string.Empty && pubKey != string.Empty)
                {
                    if (expires == DateTime.MinValue)
                    {
                        Console.WriteLine("Could not find valid ThunderWelneria site license.  Cannot be licensed.", "Licensing");
                    }
                }
            }

            // This flag is set only after a signature check passed and the expiry was later than
            // now, on either the server path or the cached-file path.
            if (customerLicenseObtained)
            {
                Console.WriteLine("SSO: Valid");
                return true;
            }
            else
            {
                Console.WriteLine("SSO: INVALID");
                return false;
            }


        }

        #endregion
    }
}
