/*
 * Serves the web client's static files as HTTP GETs. Each UriTemplate binds one fixed file name to
 * one method, and returning Stream lets the implementation send the body bytes as they are rather
 * than a serialized value.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace DataWriterEngineLib
{
    [ServiceContract]
    public interface IRemoteWebUI
    {
        [OperationContract]
        [WebGet(UriTemplate = "datawriter.css")]
        System.IO.Stream GetDataWriterCSS();

        [OperationContract]
        [WebGet(UriTemplate = "datawriter.js")]
        System.IO.Stream GetDataWriterJS();

        [OperationContract]
        [WebGet(UriTemplate = "favicon.ico")]
        System.IO.Stream GetFavicon();

        [OperationContract]
        [WebGet(UriTemplate = "logo.png")]
        System.IO.Stream GetLogoPNG();

        [OperationContract]
        [WebGet(UriTemplate = "index.html")]
        System.IO.Stream GetIndexHTML();
    }
}
