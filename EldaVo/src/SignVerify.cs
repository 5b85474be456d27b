using System;
using System.Xml;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;

namespace EldaVo
{
    public class SignVerify
    {
        public static string Sign(string source, string privateKey)
        {
            XmlDocument doc = new XmlDocument();
            // With a null resolver, no external resources are fetched while parsing.
            doc.XmlResolver = null;
            // Whitespace is kept so that the signed text matches what Verify later digests.
            doc.PreserveWhitespace = true;
            doc.LoadXml(source);
            SignedXml signedXml = new SignedXml(doc);
            RSACryptoServiceProvider RSAKey = new RSACryptoServiceProvider(1024);
            RSAKey.FromXmlString(privateKey);
            signedXml.SigningKey = RSAKey;
            Reference rfr = new Reference();
            rfr.Uri = "";
            XmlDsigEnvelopedSignatureTransform envelope = new XmlDsigEnvelopedSignatureTransform();
            // The enveloped transform leaves the Signature element out of the digest, so appending
            // it after signing does not alter the signed content.
            rfr.AddTransform(envelope);
            signedXml.AddReference(rfr);
            signedXml.ComputeSignature();
            XmlElement signature = signedXml.GetXml();
            doc.DocumentElement.AppendChild(doc.ImportNode(signature, true));
            return doc.InnerXml;
        }

        public static bool Verify(string xml, string publicKey)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.PreserveWhitespace = true;
            doc.LoadXml(xml);
            SignedXml signedXml = new SignedXml(doc);
            RSACryptoServiceProvider RSAKey = new RSACryptoServiceProvider(1024);
            RSAKey.FromXmlString(publicKey);
            XmlNodeList nodeList = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);

            // Zero or several Signature elements both make verification return false.
            if (nodeList == null || nodeList.Count != 1)
                return false;

            XmlElement signatureElement = (XmlElement)nodeList[0];
            // Only a signature that is a direct child of the root element is accepted, which is
            // where Sign puts it. A Signature nested anywhere else fails the check.
            if (signatureElement.ParentNode != doc.DocumentElement)
                return false;

            signedXml.LoadXml(signatureElement);

            if (signedXml.SignedInfo.References.Count != 1)
                return false;
            Reference reference = (Reference)signedXml.SignedInfo.References[0];
            // An empty Uri means the whole document is signed. Any other target is rejected, so a
            // signature covering only a fragment cannot pass.
            if (reference.Uri != "")
                return false;

            return signedXml.CheckSignature(RSAKey);
        }

        public static void GetKeys(out string pubKey, out string privKey)
        {
            RSACryptoServiceProvider serviceProvider = new RSACryptoServiceProvider(2048);
            pubKey = serviceProvider.ToXmlString(false);
            // Passing true includes the private parameters, while false gives only the public key.
            privKey = serviceProvider.ToXmlString(true);
        }

        public static string UnSign(string data)
        {
            XmlDocument export = new XmlDocument();
            export.XmlResolver = null;
            export.LoadXml(data);

            XmlNodeList signedNodes = export.GetElementsByTagName("Signature");
            if (signedNodes != null && signedNodes.Count > 0)
            {
                // Only the first Signature element, in any namespace, is removed.
                signedNodes[0].ParentNode.RemoveChild(signedNodes[0]);
            }
            return export.InnerXml;
        }

    }
}
