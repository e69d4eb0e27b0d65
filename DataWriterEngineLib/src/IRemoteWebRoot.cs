/*
 * Exposes two fixed-path HTTP GET endpoints through WCF WebGet URI templates, returning
 * crossdomain.xml and clientaccesspolicy.xml as raw streams.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace DataWriterEngineLib
{
    [ServiceContract]
    public interface IRemoteWebRoot
    {
        [OperationContract]
        [WebGet(UriTemplate = "crossdomain.xml")]
        System.IO.Stream GetCrossDomainXML();

        [OperationContract]
        [WebGet(UriTemplate = "clientaccesspolicy.xml")]
        Stream GetClientAccessPolicyXML();
    }
}
