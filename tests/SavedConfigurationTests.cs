/*
 * Runs the example program and this test assembly as separate Mono processes in a temporary
 * folder, so that Util finds saved configurations in a Credentials folder beside the entry
 * program. The tests cover listing the saved files and failing when that folder is missing. They
 * also cover rewriting a saved file's organization URI or name, while another change mode leaves
 * the file as it was.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using IxriDor.Win.Datos;
using Xunit;

namespace IxriDor.Win.Tests
{
    // Util finds the saved configurations beside the entry program, and inside the test host under
    // Mono there is none: each case copies the built programs into a fresh folder and runs one there.
    public class SavedConfigurationTests
    {
        // The entry program of UpdateConfigFileChangesTheOrganizationUriOrName.
        static void Main(string[] args)
        {
            // Runs as the entry point of IxriDor.Win.Tests.exe when a test starts it, taking the
            // name, the new value and what to change.
            new Util().UpdateConfigFile(args[0], args[1], args[2]);
        }

        readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public SavedConfigurationTests()
        {
            Directory.CreateDirectory(_folder);
            // Only assemblies and programs are copied; each test creates its own saved
            // configuration files.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                if (file.EndsWith(".dll") || file.EndsWith(".exe"))
                    File.Copy(file, Path.Combine(_folder, Path.GetFileName(file)));
        }

        string Credentials
        {
            get { return Path.Combine(_folder, "{config}", "Credentials"); }
        }

        Process Run(string program, params string[] args)
        {
            // The program path is quoted but the arguments are joined with bare spaces, so none of
            // them may contain a space.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(_folder, program) + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            // MONO_IOMAP=all makes Mono accept backslash separators and mismatched case, which
            // backslash-joined paths such as GetCompletePath's need on Unix.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process process = Process.Start(start);
            process.WaitForExit();
            return process;
        }

        [Fact]
        public void GetConfigSavedListsTheFilesBesideTheProgram()
        {
            Directory.CreateDirectory(Credentials);
            File.WriteAllText(Path.Combine(Credentials, "org1.xml"), "<Configurations/>");
            File.WriteAllText(Path.Combine(_folder, "trace.log"), "[2026-01-02 10:00:00.1] Process: w3wp |Level: Error | Run\n>detail\n");
            File.WriteAllText(Path.Combine(_folder, "script.js"), "alert(1);");

            Process example = Run("IxriDor.Win.Example.exe", Path.Combine(_folder, "trace.log"), Path.Combine(_folder, "script.js"));

            Assert.Contains("Configuration org1: " + Path.Combine(Credentials, "org1.xml"), example.StandardOutput.ReadToEnd());
            Assert.Equal(0, example.ExitCode);
        }

        [Fact]
        public void GetConfigSavedFailsWhenTheFolderIsMissing()
        {
            // Util.GetConfigSaved runs first in Main, so it fails before the nonexistent trace and
            // script paths are ever opened.
            Process example = Run("IxriDor.Win.Example.exe", "trace.log", "script.js");

            Assert.Contains("DirectoryNotFoundException", example.StandardError.ReadToEnd());
            Assert.NotEqual(0, example.ExitCode);
        }

        [Fact]
        public void UpdateConfigFileChangesTheOrganizationUriOrName()
        {
            Directory.CreateDirectory(Credentials);
            string file = Path.Combine(Credentials, "org1.xml");
            File.WriteAllText(file, string.Format(Resource.Template, "org1", "https://old.example/", "user", "secret"));

            Assert.Equal(0, Run("IxriDor.Win.Tests.exe", "org1", "https://new.example/", "Uri").ExitCode);
            Assert.Equal(0, Run("IxriDor.Win.Tests.exe", "org1", "org2", "Org").ExitCode);
            // A change of Password is expected to leave the saved password alone; the file is
            // still read as org1.xml after the name inside becomes org2.
            Assert.Equal(0, Run("IxriDor.Win.Tests.exe", "org1", "ignored", "Password").ExitCode);

            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("https://new.example/", saved.SelectSingleNode("Configurations/Configuration/OrganizationUri").InnerText);
            Assert.Equal("org2", saved.SelectSingleNode("Configurations/Configuration/OrganizationName").InnerText);
            Assert.Equal("secret", saved.SelectSingleNode("Configurations/Configuration/Password").InnerText);
        }
    }
}
