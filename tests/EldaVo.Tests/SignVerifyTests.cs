/*
 * Checks that SignVerify signs an XML text with a private key, and that verifying with the public
 * key fails when the text, the key, the signature's place or its reference is changed. It also
 * checks that UnSign gives back the original text. One key pair is made once in the static
 * constructor and shared by all the tests.
 */
using System.Xml;
using EldaVo;
using Xunit;

namespace EldaVo.Tests
{
    public class SignVerifyTests
    {
        const string Doc = "<License><Customer>42</Customer><Expires>2030-01-01</Expires></License>";

        static string pub, priv;

        static SignVerifyTests()
        {
            SignVerify.GetKeys(out pub, out priv);
        }

        [Fact]
        public void SignThenVerifyWithMatchingKey()
        {
            Assert.True(SignVerify.Verify(SignVerify.Sign(Doc, priv), pub));
        }

        [Fact]
        public void VerifyRejectsAlteredTextAndOtherKey()
        {
            string signed = SignVerify.Sign(Doc, priv);
            Assert.False(SignVerify.Verify(signed.Replace(">42<", ">43<"), pub));
            string otherPub, otherPriv;
            SignVerify.GetKeys(out otherPub, out otherPriv);
            Assert.False(SignVerify.Verify(signed, otherPub));
        }

        [Fact]
        public void VerifyRejectsMisplacedOrRepeatedSignature()
        {
            // Whitespace is kept so loading and saving again leaves the signed content unchanged;
            // only the edits below alter it.
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(SignVerify.Sign(Doc, priv));

            var twice = (XmlDocument)doc.Clone();
            // The test takes the root's last child to be the signature that Sign appended, and
            // this copy duplicates it.
            twice.DocumentElement.AppendChild(twice.DocumentElement.LastChild.CloneNode(true));
            Assert.False(SignVerify.Verify(twice.OuterXml, pub));

            var nested = (XmlDocument)doc.Clone();
            XmlNode moved = nested.DocumentElement.LastChild;
            nested.DocumentElement.RemoveChild(moved);
            // The signature is moved from the root into the first child element.
            nested.DocumentElement.FirstChild.AppendChild(moved);
            Assert.False(SignVerify.Verify(nested.OuterXml, pub));
        }

        [Fact]
        public void VerifyRejectsReferenceToFragment()
        {
            string signed = SignVerify.Sign("<License Id=\"x\"><Customer>42</Customer></License>", priv);
            // The reference, which covered the whole document, is pointed at the element with Id x
            // instead.
            Assert.False(SignVerify.Verify(signed.Replace("URI=\"\"", "URI=\"#x\""), pub));
        }

        [Fact]
        public void UnSignRemovesSignature()
        {
            Assert.Equal(Doc, SignVerify.UnSign(SignVerify.Sign(Doc, priv)));
        }
    }
}
