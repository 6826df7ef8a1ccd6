/*
 * Calls the SoftwareUpdate SOAP service through SoapHttpClientProtocol. Each method packs its
 * arguments into an object array, Invoke sends them as a wrapped document/literal request under
 * the method's SOAPAction, and the first element of the reply is cast to the declared return type.
 * The service offers a list call and a download call for PDA applications, PC applications and
 * firmware, and the byte arrays travel as base64 text. The endpoint is read from settings when the
 * client is constructed.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace OptiStore.Downloads
{
    /// <summary>
    /// Client of the SoftwareUpdate web service (SOAP 1.1, document/literal), in the form a web
    /// reference generates. The URL is the application setting OptiStore_V3_localhost_SoftwareUpdate.
    /// The first argument of every method is the company key (MainForm.WSCompanyName).
    /// </summary>
    [WebServiceBinding(Name = "SoftwareUpdateSoap", Namespace = "http://tempuri.org/")]
    public partial class SoftwareUpdate : SoapHttpClientProtocol
    {
        public SoftwareUpdate()
        {
            // The setting is read once, here, so the endpoint is fixed at construction; assigning
            // Url later on the instance points that instance elsewhere.
            this.Url = global::OptiStore.Properties.Settings.Default.OptiStore_V3_localhost_SoftwareUpdate;
        }

        [SoapDocumentMethod("http://tempuri.org/GetAvailablePDAApplicationList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetAvailablePDAApplicationList(string companyName)
        {
            // Invoke blocks until the reply arrives; a service fault surfaces as a SoapException
            // and a transport failure as a WebException, so callers must catch both.
            object[] results = this.Invoke("GetAvailablePDAApplicationList", new object[] { companyName });
            // The wrapped reply carries one result element, which results[0] holds.
            return ((string[])(results[0]));
        }

        /// <summary>
        /// The return attribute makes the serializer read the reply element as base64 text and
        /// decode it into the byte array.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetPDAInstaller", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetPDAInstaller(string companyName, string applicationName)
        {
            // The array must list the values in the method's parameter order, because Invoke maps
            // them to the request elements by position: company key first, then the application
            // name.
            object[] results = this.Invoke("GetPDAInstaller", new object[] { companyName, applicationName });
            return ((byte[])(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetAvailablePCApplicationList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetAvailablePCApplicationList(string companyName)
        {
            object[] results = this.Invoke("GetAvailablePCApplicationList", new object[] { companyName });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetPCInstaller", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetPCInstaller(string companyName, string applicationName)
        {
            object[] results = this.Invoke("GetPCInstaller", new object[] { companyName, applicationName });
            return ((byte[])(results[0]));
        }

        /// <summary>
        /// Names of the firmware files on the server, relative to the local firmware folder.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetAvailableFirmwareFileListARRAY", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetAvailableFirmwareFileListARRAY(string companyName)
        {
            object[] results = this.Invoke("GetAvailableFirmwareFileListARRAY", new object[] { companyName });
            return ((string[])(results[0]));
        }

        /// <summary>
        /// The firmware file, gzip-compressed.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetFirmwareFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetFirmwareFile(string companyName, string fileName)
        {
            // The returned bytes are still gzip-compressed; callers decompress them, for example
            // with GZipLibrary.Decompress, before using the firmware.
            object[] results = this.Invoke("GetFirmwareFile", new object[] { companyName, fileName });
            return ((byte[])(results[0]));
        }
    }
}
