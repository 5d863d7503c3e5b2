// Stand-in for the product's native binary parser, which decodes a controller application into
// its program listing and can't be had here. It writes the text file from its inputs alone.
namespace JaldeMex.Automation.SoMachineBasic.CodeGeneratorService
{
    using System.IO;

    /// <summary>
    /// Turns a controller binary into its text file.
    /// </summary>
    public class BinaryParser
    {
        /// <summary>
        /// Writes the text file for a binary; I/O errors are left to the caller.
        /// </summary>
        public void Parse(string binaryFile, string plcTarget, string projectName, string outputFile)
        {
            File.WriteAllLines(outputFile, new[]
            {
                "Project: " + projectName,
                "Controller: " + plcTarget,
                "Binary: " + Path.GetFileName(binaryFile),
                "Size: " + new FileInfo(binaryFile).Length + " bytes",
            });
        }
    }
}
