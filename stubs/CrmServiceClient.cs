// Stand-in for Microsoft.Xrm.Tooling.Connector.CrmServiceClient, whose package can't be restored
// here: made over an organization service, it hands that service out.
using Microsoft.Xrm.Sdk;

namespace Microsoft.Xrm.Tooling.Connector
{
    public class CrmServiceClient
    {
        public CrmServiceClient(IOrganizationService externalOrgWebProxyClient)
        {
            OrganizationServiceProxy = externalOrgWebProxyClient;
        }

        public IOrganizationService OrganizationServiceProxy { get; private set; }
    }
}
