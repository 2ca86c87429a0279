using System;
using System.IO;
using IxriDor.Win.Object;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Tooling.Connector;

namespace IxriDor.Win.Datos
{
    public class WebResourceData : WebResourceObject
    {
        public void UpdateResource(CrmServiceClient configuration, WebResourceObject webResourceObject)
        {
            using (var context = new IxriDorServiceContext(configuration.OrganizationServiceProxy))
            {
                // With no path nothing is sent at all, so display name and description stay
                // unchanged on the server too.
                if (!string.IsNullOrEmpty(webResourceObject.Path))
                {
                    var webResource = new Entity("webresource");

                    webResource["displayname"] = webResourceObject.DisplayName;
                    webResource["description"] = webResourceObject.DisplayName;
                    webResource["content"] = getEncodedFileContents(webResourceObject.Path);
                    // Type 3 is written on every update whatever the file holds, so the stored
                    // type follows this constant and not the file extension.
                    webResource["webresourcetype"] = new OptionSetValue(3);
                    webResource["webresourceid"] = webResourceObject.WebResourceId;

                    try
                    {
                        context.Update(webResource);
                    }
                    catch (System.Web.Services.Protocols.SoapException soapex)
                    {
                        // The inner exception is rethrown when there is one, so the SOAP wrapper and
                        // its stack trace are lost to the caller.
                        throw soapex.InnerException ?? soapex;
                    }
                }               
            }
        }

        /// <summary>
        /// Publish a solution
        /// </summary>
        /// <param name="configuration">Configuration to access organization</param>
        public void PublishSolution(CrmServiceClient configuration)
        {
            new SolutionData().PublishAll(configuration);
        }

        /// <summary>
        /// Returns the base 64 encoded file contents.
        /// </summary>
        /// <param name="pathToFile">File whose contents are to be encoded</param>
        /// <returns>Encoded string</returns>
        private string getEncodedFileContents(string pathToFile)
        {
            FileStream fileStream = new FileStream(pathToFile, FileMode.Open, FileAccess.Read);
            // The whole file is read into one buffer; the cast on the next line limits it to files
            // under 2 GB.
            var binaryData = new byte[fileStream.Length];
            fileStream.Read(binaryData, 0, (int)fileStream.Length);
            fileStream.Close();
            // Base64 grows the content by a third, so a 3 KB file is sent as 4 KB of text.
            return Convert.ToBase64String(binaryData,
                0, binaryData.Length);
        }
    }
}
