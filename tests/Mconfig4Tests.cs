/*
 * Runs the mconfig4 program under Mono against a private copy of the Mono configuration and a
 * made-up %systemroot%\assembly tree, then checks machine.config for an Oracle.DataAccess binding
 * redirect. The constructor prepares the copies, Запустить points the child process at them
 * through environment variables and requires exit code 0, and Dispose removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// mconfig4: перенаправление версии Oracle.DataAccess в machine.config
    /// </summary>
    public class Mconfig4Tests : IDisposable
    {
        readonly string папка = Path.Combine(Path.GetTempPath(), "mconfig4_" + Guid.NewGuid().ToString("N"));
        string MachineConfig { get { return Path.Combine(папка, "cfg", "mono", "4.5", "machine.config"); } }

        public Mconfig4Tests()
        {
            // копия настроек Mono и каталог %systemroot%\assembly с 64-битной Oracle.DataAccess
            foreach (string файл in Directory.GetFiles("/etc/mono", "*", SearchOption.AllDirectories))
            {
                // Files keep their layout below /etc/mono, so mono/4.5/machine.config lands where
                // MachineConfig looks.
                string копия = Path.Combine(папка, "cfg", "mono", файл.Substring("/etc/mono/".Length));
                Directory.CreateDirectory(Path.GetDirectoryName(копия));
                File.Copy(файл, копия);
            }
            // The folder follows the GAC layout version__publickeytoken under GAC_64; the xunit
            // assembly is copied in only as a file with version info, and the expected newVersion
            // below comes from that file, not from 4.112.3.0.
            string gac = Path.Combine(папка, "root", "assembly", "GAC_64", "Oracle.DataAccess", "4.112.3.0__89b483f429c47342");
            Directory.CreateDirectory(gac);
            File.Copy(typeof(Xunit.FactAttribute).Assembly.Location, Path.Combine(gac, "oracle.dataaccess.dll"));
        }

        public void Dispose() { Directory.Delete(папка, true); }

        void Запустить(params string[] аргументы)
        {
            var старт = new ProcessStartInfo("mono", "\"" + typeof(mconfig4.Program).Assembly.Location + "\" " + string.Join(" ", аргументы))
            { UseShellExecute = false };
            старт.EnvironmentVariables["MONO_CFG_DIR"] = Path.Combine(папка, "cfg");
            // MONO_IOMAP=all makes Mono resolve paths case-insensitively and accept backslashes,
            // so Windows-style paths under %systemroot%\assembly find the lower-case file.
            старт.EnvironmentVariables["MONO_IOMAP"] = "all";
            старт.EnvironmentVariables["systemroot"] = Path.Combine(папка, "root");
            using (var процесс = Process.Start(старт))
            {
                процесс.WaitForExit();
                Assert.Equal(0, процесс.ExitCode);
            }
        }

        [Fact]
        public void ПеренаправлениеДобавляетсяОдинРаз()
        {
            string исходный = File.ReadAllText(MachineConfig);
            Запустить();
            // Neither running with no arguments nor /inst together with /x may change the file.
            Запустить("/inst", "/x");
            Assert.Equal(исходный, File.ReadAllText(MachineConfig));

            Запустить("/inst");
            string сПеренаправлением = File.ReadAllText(MachineConfig);
            var файл = FileVersionInfo.GetVersionInfo(typeof(Xunit.FactAttribute).Assembly.Location);
            string версия = string.Join(".", файл.FileMajorPart, файл.FileMinorPart, файл.FileBuildPart, файл.FilePrivatePart);
            // After install, exactly one entry may name Oracle.DataAccess.
            Assert.Single(Regex.Matches(сПеренаправлением, "name=\"Oracle.DataAccess\"").Cast<Match>());
            Assert.Contains("oldVersion=\"10.2.0.100\" newVersion=\"" + версия + "\"", сПеренаправлением);

            // запись уже есть - файл не меняется
            Запустить("/inst");
            Assert.Equal(сПеренаправлением, File.ReadAllText(MachineConfig));
        }
    }
}
