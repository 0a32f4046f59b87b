/*
 * Adds a binding redirect for Oracle.DataAccess to the machine-wide .NET configuration file. Main
 * loads machine.config into a MachineConfigDescriptor and reads the installed Oracle.DataAccess
 * file version from the assembly cache. It stops if no version is found. With the single argument
 * "/inst", it ensures that the runtime/assemblyBinding elements exist. If no Oracle.DataAccess
 * redirect is already present, it prepends a dependentAssembly that maps the old version to the
 * found one and saves the file back to its own path.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;

namespace mconfig4
{
    public class Program
    {

        private static void Main(string[] args)
        {
            var configDescriptor = GetMachineConfigDescriptor();
            var oracleVersion = GetOracleVersion();
            // Covers both the empty string for a missing cache directory and null when no matching
            // DLL was found.
            if (string.IsNullOrEmpty(oracleVersion)) return;

            if (args.Length == 1 && (args[0] == "/inst")) WriteOracleAseembyRedirect(oracleVersion, configDescriptor);
        }

        private static void WriteOracleAseembyRedirect(string oracleVersion, MachineConfigDescriptor configDescriptor)
        {
            var xmlDoc = configDescriptor.ConfigFile;
            // Assumes the document root is a configuration element; a missing runtime element is
            // created under it.
            var runtimeNode = xmlDoc.SelectSingleNode("configuration/runtime");
            if (runtimeNode == null)
            {
                runtimeNode = xmlDoc.CreateElement("runtime");
                xmlDoc.SelectSingleNode("configuration").AppendChild(runtimeNode);

            }
            var assemblyBinding = runtimeNode["assemblyBinding"];
            if (assemblyBinding == null)
            {
                assemblyBinding = xmlDoc.CreateElement("assemblyBinding");
                assemblyBinding.SetAttribute("xmlns", "urn:schemas-microsoft-com:asm.v1");
                runtimeNode.AppendChild(assemblyBinding);
            }


            bool foundOracle = false;
            if (assemblyBinding.HasChildNodes)
            {
                // ChildNodes also yields comments and text, whose "assemblyIdentity" indexer
                // returns null, so they are skipped.
                foreach (var childNode in assemblyBinding.ChildNodes)
                {
                    var assemblyIdentity = ((XmlNode) childNode)["assemblyIdentity"];
                    if (assemblyIdentity != null && assemblyIdentity.Attributes["name"]?.Value == "Oracle.DataAccess")
                    {
                        foundOracle = true;
                        break;
                    }
                }
            }

            // When a redirect already exists, nothing is changed and the file is not rewritten, so
            // repeated runs are idempotent.
            if (!foundOracle)
            {
                var dependentAssembly = CreatedependentAssemblyNode(xmlDoc, oracleVersion);
                // Prepending places the new redirect before any existing dependentAssembly
                // entries.
                assemblyBinding.PrependChild(dependentAssembly);
                xmlDoc.Save(configDescriptor.FilePath);
            }



        }

        private static MachineConfigDescriptor GetMachineConfigDescriptor()
        {
            string pathToMachineConfig = ConfigurationManager.OpenMachineConfiguration().FilePath;
            XmlDocument machineConfig = new XmlDocument();
            machineConfig.Load(pathToMachineConfig);
            return new MachineConfigDescriptor {ConfigFile = machineConfig, FilePath = pathToMachineConfig};
        }

        private static string GetOracleVersion()
        {
            // Only DLL paths containing this suffix are considered, which matches the cache folder
            // to the OS bitness.
            string osBit = Environment.Is64BitOperatingSystem ? "_64" : "_32";

            var gac = Environment.ExpandEnvironmentVariables(@"%systemroot%\assembly");
            if (!Directory.Exists(gac))
                return string.Empty;

            var dllPaths = Directory.GetFiles(gac, "oracle.dataaccess.dll", SearchOption.AllDirectories);
            string version = null;
            // When several DLLs match, the last one returned by GetFiles wins.
            foreach (var versionInfo in dllPaths.Where(fp => fp.Contains(osBit)).Select(FileVersionInfo.GetVersionInfo))
            {
                version = $"{versionInfo.FileMajorPart}.{versionInfo.FileMinorPart}.{versionInfo.FileBuildPart}.{versionInfo.FilePrivatePart}";
            }

            return version;
        }


        private static XmlElement CreatedependentAssemblyNode(XmlDocument xmlDoc, string version)
        {
            var assemblyIdentity = xmlDoc.CreateElement("assemblyIdentity");
            assemblyIdentity.SetAttribute("name", "Oracle.DataAccess");
            assemblyIdentity.SetAttribute("publicKeyToken", "89b483f429c47342");

            var bindingRedirect = xmlDoc.CreateElement("bindingRedirect");
            // Binds only the exact old version given here to the detected version.
            bindingRedirect.SetAttribute("oldVersion", "10.2.0.100");
            bindingRedirect.SetAttribute("newVersion", version);

            var dependentAssembly = xmlDoc.CreateElement("dependentAssembly");
            dependentAssembly.SetAttribute("xmlns", "urn:schemas-microsoft-com:asm.v1");
            dependentAssembly.AppendChild(assemblyIdentity);
            dependentAssembly.AppendChild(bindingRedirect);

            return dependentAssembly;
        }


    }
}
