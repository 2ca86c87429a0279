/*
 * Checks SolutionData and WebResourceData through CrmServiceClient over the in-memory
 * organization: listing solutions, uploading a file's bytes into a web resource as Base64, and
 * publishing. Each test gets a fresh organization and temporary file because xUnit creates a new
 * instance of the class for every test.
 */
using System;
using System.IO;
using System.ServiceModel;
using IxriDor.Win.Datos;
using IxriDor.Win.Object;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Tooling.Connector;
using Stubs;
using Xunit;

namespace IxriDor.Win.Tests
{
    // Through CrmServiceClient over the in-memory organization from stubs/.
    public class OrganizationTests
    {
        readonly InMemoryOrganizationService _organization = new InMemoryOrganizationService();
        readonly CrmServiceClient _configuration;
        readonly string _file = Path.GetTempFileName();

        public OrganizationTests()
        {
            _configuration = new CrmServiceClient(_organization);
            // Five fixed bytes whose Base64 form is the content the upload and publish tests
            // expect.
            File.WriteAllBytes(_file, new byte[] { 0x66, 0x6f, 0x6f, 0x00, 0xff });
        }

        Guid CreateWebResource()
        {
            return _organization.Create(new Entity("webresource") { ["name"] = "new_/script.js" });
        }

        [Fact]
        public void GetAllSolutionListsTheVisibleSolutionsOnly()
        {
            _organization.Create(new Entity("solution") { ["uniquename"] = "Active", ["ismanaged"] = false, ["isvisible"] = false });
            // A hidden solution alone must give an empty list.
            Assert.Empty(new SolutionData().GetAllSolution(_configuration));

            Guid id = _organization.Create(new Entity("solution") { ["uniquename"] = "Sales", ["friendlyname"] = "Sales App", ["description"] = "Sales customizations", ["ismanaged"] = true, ["isvisible"] = true });

            ISolutionObject solution = Assert.Single(new SolutionData().GetAllSolution(_configuration));
            Assert.Equal("Sales", solution.UniqueName);
            Assert.Equal("Sales App", solution.FriendlyName);
            Assert.Equal("Sales customizations", solution.Description);
            Assert.True(solution.IsManaged);
            // Create stores the new id both as the record's Id and as its solutionid attribute, so
            // SolutionId matches whichever one SolutionData reads.
            Assert.Equal(id, solution.SolutionId);
        }

        [Fact]
        public void UpdateResourceUploadsTheFileAsBase64()
        {
            Guid id = CreateWebResource();

            new WebResourceData().UpdateResource(_configuration, new WebResourceObject { Path = _file, DisplayName = "Script", WebResourceId = id });

            var query = new QueryExpression("webresource") { ColumnSet = new ColumnSet(true) };
            // This filter works because Create also keeps the id under webresourceid, and the
            // query answers with copies of every column.
            query.Criteria.AddCondition("webresourceid", ConditionOperator.Equal, id);
            var response = (RetrieveMultipleResponse)_organization.Execute(new RetrieveMultipleRequest { Query = query });
            Entity stored = Assert.Single(response.EntityCollection.Entities);
            Assert.Equal("Zm9vAP8=", stored["content"]);
            Assert.Equal(3, ((OptionSetValue)stored["webresourcetype"]).Value);
            Assert.Equal("Script", stored["displayname"]);
        }

        [Fact]
        public void UpdateResourceSendsNothingWithoutAPathAndFailsForAnUnknownId()
        {
            var unknown = new WebResourceObject { DisplayName = "Script", WebResourceId = Guid.NewGuid() };
            // No Path means nothing is sent, so even an id the organization doesn't hold raises no
            // fault.
            new WebResourceData().UpdateResource(_configuration, unknown);

            unknown.Path = _file;
            // With a Path the update reaches the organization, whose Update faults on the unknown
            // id.
            Assert.Throws<FaultException<OrganizationServiceFault>>(() => new WebResourceData().UpdateResource(_configuration, unknown));
        }

        [Fact]
        public void PublishSolutionPublishesWhatWasUpdated()
        {
            Guid id = CreateWebResource();
            new WebResourceData().UpdateResource(_configuration, new WebResourceObject { Path = _file, DisplayName = "Script", WebResourceId = id });
            // Updating only marks the record as unpublished; Published gains its copy when
            // PublishAllXmlRequest arrives.
            Assert.False(_organization.Published.ContainsKey(id));

            new WebResourceData().PublishSolution(_configuration);

            Assert.Equal("Zm9vAP8=", _organization.Published[id]["content"]);
        }
    }
}
