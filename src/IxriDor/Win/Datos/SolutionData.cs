/*
 * Reads and publishes solutions of the organization reached through a CrmServiceClient. Each
 * method opens its own IxriDorServiceContext over the client's OrganizationServiceProxy and
 * disposes it when done.
 */
using IxriDor.Win.Object;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Tooling.Connector;
using System.Collections.Generic;
using System.Linq;

namespace IxriDor.Win.Datos
{
    public class SolutionData : SolutionObject
    {
        /// <summary>
        /// Return all solution based on a configuration
        /// </summary>
        /// <param name="configuration">Configuration to access organization</param>
        /// <returns>All solutions exists organizations</returns>
        public List<ISolutionObject> GetAllSolution(CrmServiceClient configuration)
        {
            List<ISolutionObject> solutions = new List<ISolutionObject>();
            // The query is enumerated and copied into SolutionObject instances inside this using
            // block, because the rows are fetched through the context and must be read before it
            // is disposed.
            using (var context = new IxriDorServiceContext(configuration.OrganizationServiceProxy))
            {
                // Only solutions flagged visible are returned, and the projection reads just the
                // five columns that SolutionObject needs.
                var query = from solution in context.SolutionSet
                            where solution.IsVisible == true
                            select new
                            {
                                unique = solution.UniqueName,
                                ismanaged = solution.IsManaged,
                                description = solution.Description,
                                Solutionid = solution.SolutionId,
                                Friendlyname = solution.FriendlyName
                            };

                foreach (var item in query)
                {
                    // IsManaged and SolutionId are read through Value, so each returned row is
                    // expected to carry both.
                    var o = new SolutionObject()
                    {
                        Description = item.description,
                        FriendlyName = item.Friendlyname,
                        IsManaged = item.ismanaged.Value,
                        SolutionId = item.Solutionid.Value,
                        UniqueName = item.unique
                    };
                    solutions.Add(o);
                }

                return solutions;
            }
        }

        /// <summary>
        /// Publish all customizations
        /// </summary>
        /// <param name="configuration">Configuration to access organization</param>
        public void PublishAll(CrmServiceClient configuration)
        {
            using (var context = new IxriDorServiceContext(configuration.OrganizationServiceProxy))
            {
                // PublishAllXmlRequest publishes every pending customization in the organization,
                // not just one solution.
                PublishAllXmlRequest request = new PublishAllXmlRequest();
                context.Execute(request);
            }
        }
    }
}
