namespace JaldeMex.Automation.SoMachineBasic.ConsoleApplication.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using JaldeMex.Automation.SoMachineBasic.Business.Helpers;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonResources;
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using Xunit;

    /// <summary>
    /// Runs the program as a user does; one class, since Console is shared.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        private const string Usage = "ConsoleApplication [BinaryFile]";

        private const int Offset = 130260;

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramTests"/> class.
        /// </summary>
        public ProgramTests()
        {
            Directory.CreateDirectory(this._folder);
        }

        /// <summary>
        /// Removes the test's files.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(this._folder, true);
        }

        /// <summary>
        /// Without exactly one argument ending in .dat, the header and usage are shown.
        /// </summary>
        [Fact]
        public void ShowsUsageWithoutOneDatFile()
        {
            foreach (var args in new[] { new string[0], new[] { "x.DAT" }, new[] { "a.dat", "b.dat" } })
            {
                var output = Run(args);
                Assert.Contains("Console Application", output);
                Assert.Contains(Usage, output);
            }
        }

        /// <summary>
        /// A known controller on its level is parsed into the text file, even while another program reads the binary; one that can't be read is reported.
        /// </summary>
        [Fact]
        public void ParsesBinaryIntoTextFile()
        {
            var dat = this.MakeDat(1, 302, Offset + 300);
            string output;
            using (File.OpenRead(dat))
            {
                output = Run(dat);
            }

            Assert.Contains("CPU found in binary file is TM221CE24T", output);
            Assert.Contains("Success", output);
            var text = File.ReadAllText(Path.ChangeExtension(dat, ".txt"));
            Assert.Contains(LocalizationResources.DefaultProjectName, text);
            Assert.Contains("TM221CE24T", text);

            // A binary that can't be read is reported, not dropped.
            using (new FileStream(dat, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Contains(dat, Run(dat));
            }
        }

        /// <summary>
        /// An unknown hardware id falls back to the default controller.
        /// </summary>
        [Fact]
        public void UnknownControllerFallsBackToDefault()
        {
            var output = Run(this.MakeDat(1, 999, Offset + 300));
            Assert.Contains("No Cpu chosen : 'TM221ME32TK' by default", output);
            Assert.Contains("Success", output);
        }

        /// <summary>
        /// An undefined or zero level, or a file too short to hold it, is reported.
        /// </summary>
        [Fact]
        public void RejectsMissingLevel()
        {
            foreach (var dat in new[] { this.MakeDat(9, 302, Offset + 300), this.MakeDat(0, 302, Offset + 300), this.MakeDat(1, 302, Offset + 299) })
            {
                Assert.Contains("Error parsing functional level in binary file", Run(dat));
            }
        }

        /// <summary>
        /// A controller that the file's level lacks is reported, then the usage is shown.
        /// </summary>
        [Fact]
        public void RejectsControllerMissingOnLevel()
        {
            var output = Run(this.MakeDat(1, 306, Offset + 300));
            var message = output.IndexOf("The Plc reference TM221CE40T does not exist in FL Level1", StringComparison.Ordinal);
            Assert.InRange(message, 0, output.IndexOf(Usage, StringComparison.Ordinal));
        }

        /// <summary>
        /// A text file that can't be written ends in failure.
        /// </summary>
        [Fact]
        public void FailsWhenTextFileCannotBeWritten()
        {
            var dat = this.MakeDat(1, 302, Offset + 300);
            Directory.CreateDirectory(Path.ChangeExtension(dat, ".txt"));
            Assert.Contains("Failed", Run(dat));
        }

        /// <summary>
        /// A project without a controller is not loaded.
        /// </summary>
        [Fact]
        public void RejectsProjectWithoutController()
        {
            Assert.Throws<ArgumentException>(() => ProjectHelper.LoadWithCheckConsistency(new ProjectDescriptor("p", true), SoMachineBasicContext.Instance));
        }

        private static string Run(params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader("\n\n"));
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            return output.ToString();
        }

        private string MakeDat(int level, int hardwareId, int length)
        {
            var bytes = new byte[length];
            bytes[Offset + 240] = (byte)hardwareId;
            bytes[Offset + 241] = (byte)(hardwareId >> 8);
            bytes[Offset + 246] = (byte)level;
            bytes[Offset + 247] = (byte)(level >> 8);
            var path = Path.Combine(this._folder, Path.GetRandomFileName() + ".dat");
            File.WriteAllBytes(path, bytes);
            return path;
        }
    }
}
