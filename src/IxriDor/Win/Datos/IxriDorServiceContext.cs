// Early-bound types of the organization, in the form that CrmSvcUtil generates, with only what the
// library queries.
[assembly: Microsoft.Xrm.Sdk.Client.ProxyTypesAssemblyAttribute()]

namespace IxriDor.Win.Datos
{
    using System;
    using System.Linq;
    using Microsoft.Xrm.Sdk;
    using Microsoft.Xrm.Sdk.Client;

    [EntityLogicalName("solution")]
    public partial class Solution : Entity
    {
        /// <summary>
        /// Passed to the base Entity constructor, so every new instance carries this logical name.
        /// </summary>
        public const string EntityLogicalName = "solution";

        public Solution() : base(EntityLogicalName)
        {
        }

        [AttributeLogicalName("solutionid")]
        public Guid? SolutionId { get { return GetAttributeValue<Guid?>("solutionid"); } }

        [AttributeLogicalName("uniquename")]
        public string UniqueName { get { return GetAttributeValue<string>("uniquename"); } }

        [AttributeLogicalName("friendlyname")]
        public string FriendlyName { get { return GetAttributeValue<string>("friendlyname"); } }

        [AttributeLogicalName("description")]
        public string Description { get { return GetAttributeValue<string>("description"); } }

        [AttributeLogicalName("ismanaged")]
        public bool? IsManaged { get { return GetAttributeValue<bool?>("ismanaged"); } }

        [AttributeLogicalName("isvisible")]
        public bool? IsVisible { get { return GetAttributeValue<bool?>("isvisible"); } }
    }

    public partial class IxriDorServiceContext : OrganizationServiceContext
    {
        /// <summary>
        /// Kept alongside the base context so Update can go to the service directly.
        /// </summary>
        readonly IOrganizationService _service;

        public IxriDorServiceContext(IOrganizationService service) : base(service)
        {
            _service = service;
        }

        public IQueryable<Solution> SolutionSet
        {
            // Each access builds a fresh LINQ query; nothing reaches the organization until it is
            // enumerated.
            get { return CreateQuery<Solution>(); }
        }

        /// <summary>
        /// Sends the changed attributes of a record to the organization at once.
        /// </summary>
        public void Update(Entity entity)
        {
            // Calls the service directly rather than through SaveChanges, so the entity need not
            // be attached to this context and only attributes present on it are sent.
            _service.Update(entity);
        }
    }
}
