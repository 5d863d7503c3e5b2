namespace JaldeMex.Automation.SoMachineBasic.CodeGeneratorService
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using JaldeMex.Automation.SoMachineBasic.AutomaticTests.Helpers;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.UserNotification;
    using JaldeMex.Automation.SoMachineBasic.Entities;

    /// <summary>
    /// Runs code generation in the background.
    /// </summary>
    public interface IAsyncCodeGeneratorService
    {
        /// <summary>
        /// Starts parsing a binary into a text file named after it in the output directory.
        /// </summary>
        IAsyncResult BeginLaunchBinaryParser(string binaryFile, string plcTarget, string projectName, string outputDirectory, bool openOutputFile, AsyncCallback callback, object state);

        /// <summary>
        /// Waits for a parse to end.
        /// </summary>
        CodeGenerationResult EndLaunchBinaryParser(IAsyncResult result);
    }

    /// <summary>
    /// Result of a code generation.
    /// </summary>
    public class CodeGenerationResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeGenerationResult"/> class.
        /// </summary>
        public CodeGenerationResult(bool success)
        {
            this.Success = success;
        }

        /// <summary>
        /// Gets a value indicating whether the generation succeeded.
        /// </summary>
        public bool Success { get; }
    }

    /// <summary>
    /// Code generator service.
    /// </summary>
    public class AsyncCodeGeneratorService : IAsyncCodeGeneratorService
    {
        private readonly INotifyUser _notifyUser;

        private readonly ProjectDescriptor _project;

        private AsyncCodeGeneratorService(INotifyUser notifyUser, ProjectDescriptor project)
        {
            this._notifyUser = notifyUser;
            this._project = project;
        }

        /// <summary>
        /// Creates the service.
        /// </summary>
        public static AsyncCodeGeneratorService CreateInstance(INotifyUser notifyUser, ProjectDescriptor project)
        {
            return new AsyncCodeGeneratorService(notifyUser, project);
        }

        /// <inheritdoc/>
        public IAsyncResult BeginLaunchBinaryParser(string binaryFile, string plcTarget, string projectName, string outputDirectory, bool openOutputFile, AsyncCallback callback, object state)
        {
            var outputFile = Path.Combine(outputDirectory, Path.GetFileNameWithoutExtension(binaryFile) + ".txt");
            var task = Task.Factory.StartNew(s => this.Parse(binaryFile, plcTarget, projectName, outputFile), state);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }

            return task;
        }

        /// <inheritdoc/>
        public CodeGenerationResult EndLaunchBinaryParser(IAsyncResult result)
        {
            return ((Task<CodeGenerationResult>)result).Result;
        }

        private CodeGenerationResult Parse(string binaryFile, string plcTarget, string projectName, string outputFile)
        {
            try
            {
                CodeGenHelper.Parser.Parse(binaryFile, plcTarget, projectName, outputFile);
                return new CodeGenerationResult(true);
            }
            catch (Exception e)
            {
                this._notifyUser.NotifyError(e.Message);
                return new CodeGenerationResult(false);
            }
        }
    }
}
