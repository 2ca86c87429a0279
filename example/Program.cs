/*
 * Exercises the library end to end from the command line. It prints each saved configuration, then
 * each entry parsed from the trace log named by the first argument. It then seeds an in-memory
 * organization with two solutions and one web resource and lists the solutions. Last, it uploads
 * the file named by the second argument into that web resource, publishes, and prints the
 * published copy.
 */
using System;
using System.IO;
using IxriDor.Win.Datos;
using IxriDor.Win.Object;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Tooling.Connector;
using Stubs;

namespace IxriDor.Win.Example
{
    // Usage: mono IxriDor.Win.Example.exe <trace log file> <web resource file>
    class Program
    {
        static void Main(string[] args)
        {
            foreach (XFile file in Util.GetConfigSaved())
                Console.WriteLine("Configuration {0}: {1}", file.Name, file.FullPath);

            using (var log = File.OpenRead(args[0]))
                foreach (LogObject entry in new Util().ConvertFile(log))
                    Console.WriteLine("{0} {1} {2} {3}", entry.TimeLog, entry.Level, entry.Method, entry.Detail);

            // The organization is the in-memory stand-in from stubs/.
            var organization = new InMemoryOrganizationService();
            var configuration = new CrmServiceClient(organization);
            organization.Create(new Entity("solution") { ["uniquename"] = "Sales", ["friendlyname"] = "Sales", ["description"] = "Sales customizations", ["ismanaged"] = false, ["isvisible"] = true });
            // This solution is hidden, so GetAllSolution is expected to leave it out and only
            // Sales is printed.
            organization.Create(new Entity("solution") { ["uniquename"] = "Active", ["friendlyname"] = "Active Solution", ["ismanaged"] = false, ["isvisible"] = false });
            // The returned id is what ties the upload below to this record.
            Guid webResourceId = organization.Create(new Entity("webresource") { ["name"] = "new_/" + Path.GetFileName(args[1]) });

            foreach (ISolutionObject solution in new SolutionData().GetAllSolution(configuration))
                Console.WriteLine("Solution {0} ({1}) managed={2} id={3}: {4}", solution.UniqueName, solution.FriendlyName, solution.IsManaged, solution.SolutionId, solution.Description);

            var webResources = new WebResourceData();
            webResources.UpdateResource(configuration, new WebResourceObject { Path = args[1], DisplayName = Path.GetFileName(args[1]), WebResourceId = webResourceId });
            webResources.PublishSolution(configuration);
            // Published holds the record only after PublishSolution, so reading it before that
            // call would throw KeyNotFoundException.
            Entity published = organization.Published[webResourceId];
            Console.WriteLine("Published web resource {0}: {1}", published["displayname"], published["content"]);
        }
    }
}
