using System;
using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace OLServices
{
    /// <summary>
    /// Client of the online licensing web service (SOAP). Its address is the appSettings key
    /// "OLServices.OL_Services", as a web reference with a dynamic URL reads it.
    /// </summary>
    [WebServiceBinding(Name = "OL_ServicesSoap", Namespace = "http://tempuri.org/")]
    public class OL_Services : SoapHttpClientProtocol
    {
        public OL_Services()
        {
            string urlSetting = ConfigurationManager.AppSettings["OLServices.OL_Services"];
            if (urlSetting != null)
            {
                Url = urlSetting;
            }
        }

        /// <summary>
        /// The licence issued for a request: EncryptData, ToMailID, CCMailID, CustName, VersionType,
        /// FileNames, EmployeeEmail.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/LicenseActivate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet LicenseActivate(int RequestID, bool Status)
        {
            object[] results = Invoke("LicenseActivate", new object[] { RequestID, Status });
            return (DataSet)results[0];
        }
            /// <summary>
        /// Sends a licence request (the customer, the counts asked for and this machine's MAC
        /// address): RequestID, 0 when a licence was already generated for it, with ToMailID and
        /// CCMailID of the vendor.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/InsertRequest", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet InsertRequest(long RequestID, string CompanyName, string Address1, string Address2, string City, string ZipCode,
            string State, string Country, string PhoneNo, string FaxNo, string MobileNo, string EmailID, string SecondEmailID,
            long NoOfConcurrentUser, long NoOfEmployee, long NoOfTerminal, string VersionType, string VersionNumber,
            string MACAddress, string UserName, string Remarks)
        {
            object[] results = Invoke("InsertRequest", new object[] { RequestID, CompanyName, Address1, Address2, City, ZipCode,
                State, Country, PhoneNo, FaxNo, MobileNo, EmailID, SecondEmailID, NoOfConcurrentUser, NoOfEmployee, NoOfTerminal,
                VersionType, VersionNumber, MACAddress, UserName, Remarks });
            return (DataSet)results[0];
        }
    }
}
