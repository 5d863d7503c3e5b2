/*
 * Reads a compiled .dat file named on the command line and hands it to the asynchronous code
 * generator service's binary parser, which writes its output next to the input file. Main prints a
 * banner, then fills a Unity container exposed through the static ServiceLocator, and then runs
 * MainRoutine. MainRoutine reads the functional level and PLC hardware id from fixed offsets in
 * the file, resolves the id to a catalogue reference, sets up a project for that CPU and starts
 * the parse. Every path ends in CloseAll, which disposes the project dirty service and the code
 * generator helper; argument errors first show a message and then go through the help path.
 */
namespace JaldeMex.Automation.SoMachineBasic.ConsoleApplication
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using Microsoft.Practices.Prism.Events;
    using CommonServiceLocator;
    using Microsoft.Practices.Unity;
    using Moq;
    using Unity;
    using JaldeMex.Automation.SoMachineBasic.AutomaticTests.Helpers;
    using JaldeMex.Automation.SoMachineBasic.Business.Controllers.ModuleEditor;
    using JaldeMex.Automation.SoMachineBasic.Business.Helpers;
    using JaldeMex.Automation.SoMachineBasic.Business.ProgramValidation;
    using JaldeMex.Automation.SoMachineBasic.Business.Services;
    using JaldeMex.Automation.SoMachineBasic.Business.Services.FunctionnalLevel;
    using JaldeMex.Automation.SoMachineBasic.Business.Services.IoProvider;
    using JaldeMex.Automation.SoMachineBasic.CodeGeneratorService;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.UndoRedo;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.UserNotification;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonResources;
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer;
    using JaldeMex.Automation.SoMachineBasic.Tests.CommonTestHelper;
    using JaldeMex.CustomerSoftware.IdqsFoundations.Undo;
    using Catalog = JaldeMex.Automation.SoMachineBasic.Catalog.BusinessCatalog;
    using ServicesCatalog = JaldeMex.Automation.SoMachineBasic.Catalog.ServicesCatalog;

    /// <summary>
    /// Main program
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Used when the catalogue has no device for the hardware id read from the file.
        /// </summary>
        private const string DefaultPlc = "TM221ME32TK";

        /// <summary>
        /// Entry point for this application
        /// </summary>
        /// <param name="args">Passing as argument </param>
        [STAThread]
        private static void Main(string[] args)
        {
            // Order matters: services must be registered before MainRoutine, because every later
            // step resolves them through ServiceLocator.Current.
            ShowHeader();
            InitializeServices();
            MainRoutine(args);
        }

        /// <summary>
        /// Shows the header.
        /// </summary>
        private static void ShowHeader()
        {
            Console.WriteLine("\n");
            Console.WriteLine("-------------------------------------------------------------------");
            Console.WriteLine("-                SoMachine Basic Console Application              -");
            Console.WriteLine("-------------------------------------------------------------------");
            Console.WriteLine("\n");
        }

        private static void InitializeServices()
        {
            // Prompts are disabled so the console run never waits on a question. The same instance
            // is passed to the code generator and also registered as INotifyUser.
            var userNotification = new UserNotification { CanAskUser = false };
            var unity = new UnityContainer();
            var locator = new UnityServiceLocator(unity);

            // From here on, ServiceLocator.Current resolves from this container, which is how
            // CheckArguments, ParseBinary and CloseAll reach the services.
            ServiceLocator.SetLocatorProvider(() => locator);

            // Hardware error handling is replaced by a Moq mock. DefaultValue.Mock makes members
            // that return mockable types hand back further mocks instead of null.
            // ClearGlobalHardwareError is set up to do nothing.
            var hardwareMock = new Mock<IHardwareErrorManagementService>();
            hardwareMock.DefaultValue = DefaultValue.Mock;
            hardwareMock.Setup(m => m.ClearGlobalHardwareError()).Callback(() => { });

            unity.RegisterInstance(hardwareMock.Object);
            // Registration order is a dependency order: the catalogue service below resolves
            // ISettingsService, ManagementLevelService resolves the catalogue, and the serializer
            // resolves the management level service, so each must already be in the container.
            unity.RegisterInstance<ISettingsService>(new SettingsService());           
            unity.RegisterInstance<JaldeMex.Automation.SoMachineBasic.Entities.IProjectDirtyService>(ProjectDirtyService.CreateInstance());

            // Set Up Product Version Provider
            unity.RegisterInstance<Services.ProductVersionProviderService.IProductVersionProvider>(new Services.ProductVersionProviderService.ProductVersionProvider());

            // Catalog
            unity.RegisterInstance<JaldeMex.Automation.SoMachineBasic.Catalog.ServicesCatalog.ICliCatalogService>(Catalog.CLICom.CliCatalogService.Instance);
            // Catalog
            unity.RegisterInstance<JaldeMex.Automation.SoMachineBasic.Catalog.ServicesCatalog.ICatalogueService>(Catalog.CatalogueService.CreateInstance(locator.GetInstance<ISettingsService>()));

            // ManagementLevelService
            unity.RegisterInstance<IManagementLevelService>(new ManagementLevelService(locator.GetInstance<ServicesCatalog.ICatalogueService>()));

            // project persistence
            unity.RegisterInstance<ITypeSerializerProvider>(new XmlSerializerProvider(locator.GetInstance<IManagementLevelService>()));
            // Resolves the serializer provider registered just above, so it must stay after that
            // line.
            unity.RegisterInstance<IProjectPersistence>(new ProjectPersistenceService(locator.GetInstance<ITypeSerializerProvider>(), locator.GetInstance<IManagementLevelService>()));
            unity.RegisterInstance<IMetadataPersistence>(new MetadataPersistence(locator.GetInstance<ITypeSerializerProvider>()));

            // context
            unity.RegisterInstance<ISoMachineBasicContext>(SoMachineBasicContext.Instance);
            // Undo and transaction managers are registered before the persistence services are
            // registered a second time below; each later RegisterInstance of the same interface
            // replaces the earlier mapping.
            unity.RegisterInstance<IUndoManager>(new UndoManager());
            unity.RegisterInstance<ITransactionManager>(new TransactionManager());

            // project persistence
            unity.RegisterInstance<ITypeSerializerProvider>(new XmlSerializerProvider(locator.GetInstance<IManagementLevelService>()));
            unity.RegisterInstance<IProjectPersistence>(new ProjectPersistenceService(locator.GetInstance<ITypeSerializerProvider>(), locator.GetInstance<IManagementLevelService>()));

            // Culture and UI culture are fixed to en-GB on the shared context before the code
            // generator is created.
            SoMachineBasicContext.Instance.ApplicationContext.ApplicationCulture = new CultureInfo("en-GB");
            SoMachineBasicContext.Instance.ApplicationContext.ApplicationUiCulture = new CultureInfo("en-GB");

            // The generator is given the context's CurrentProject as it is at this point in
            // start-up.
            unity.RegisterInstance<IAsyncCodeGeneratorService>(AsyncCodeGeneratorService.CreateInstance(userNotification, SoMachineBasicContext.Instance.CurrentProject));
            unity.RegisterInstance<INotifyUser>(userNotification);
            unity.RegisterInstance<IValidationService>(ValidationService.Instance);
            unity.RegisterInstance<IEventAggregator>(new EventAggregator());
            unity.RegisterInstance<IFunctionBlockFactoryManager>(FunctionBlockFactoryManager.Instance);
            unity.RegisterInstance<IIoProviderManager>(IoProviderManager.Instance);

            // Project dirty service
            var projectDirtyService = ServiceLocator.Current.GetInstance<JaldeMex.Automation.SoMachineBasic.Entities.IProjectDirtyService>();
            // Monitoring starts on whatever project the context holds now. CloseAll later disposes
            // this same service.
            var soMachineBasicContext = ServiceLocator.Current.GetInstance<ISoMachineBasicContext>();
            projectDirtyService.StartMonitoring(soMachineBasicContext.CurrentProject);
        }

        /// <summary>
        /// Initialises the main routine, get arguments from the command line, and calls the controller
        /// </summary>
        /// <param name="args">Console application arguments</param>
        private static void MainRoutine(IList<string> args)
        {
            try
            {
                // The null check comes first, so Count is never called on null. Exactly one
                // argument is accepted, and EndsWith is case-sensitive. For example, "prog.dat"
                // passes, while "prog.DAT" or two arguments show the help and close.
                if (args == null || args.Count() != 1 || !args[0].EndsWith(".dat"))
                {
                    ShowHelp();
                    CloseAll();
                }
                else
                {
                    var filePath = args[0];
                    // These defaults survive if the file is missing or shorter than the bytes
                    // read. A missing file therefore reaches the check below as Level0 and is
                    // reported as a level parse error.
                    ushort plcFromFile = 0;
                    ManagementLevel level = ManagementLevel.Level0;

                    ParseCompLevelAndPlcRef(filePath, ref plcFromFile, ref level);

                    // Level0 is what the parser stores for an unknown level value, so both it and
                    // -1 are treated as unusable.
                    if (level == (ManagementLevel)(-1) || level == ManagementLevel.Level0)
                    {
                        Console.WriteLine("Error parsing functional level in binary file");
                        CloseAll();
                    }
                    else
                    {
                        string plcTarget = string.Empty;

                        // Can throw ArgumentException for a missing file or a PLC reference absent
                        // from the catalogue; the first catch below handles that.
                        CheckArguments(filePath, level, plcFromFile, ref plcTarget);

                        var arguments = new Arguments(filePath, plcTarget, level);
                        ParseBinary(arguments);
                    }
                }
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);

                // Open manual input and start again
                Console.WriteLine("Press enter to continue manually");
                Console.ReadLine();
                // A null argument list makes the recursive call take the help branch, which shows
                // usage and then calls CloseAll.
                MainRoutine(null);
            }
            catch (Exception e)
            {
                // For the others
                Console.WriteLine(e.Message);
                // Any other failure, including ones from parsing or code generation, is printed
                // and the application is closed.
                CloseAll();
            }
        }

        /// <summary>
        /// Reads two little-endian 16-bit values from a 300-byte block at a fixed offset. Both
        /// results come back through the ref parameters, so the caller's defaults stay when the
        /// file does not exist or the block is short.
        /// </summary>
        private static void ParseCompLevelAndPlcRef(string filePath, ref ushort plcHardwareIdFromFile, ref ManagementLevel compLevelFromFile)
        {
            // Offset
            const uint PlcRefOffset = 130260;

            // Without this check, File.OpenRead would throw for a missing path. Here the ref
            // values are simply left untouched.
            if (File.Exists(filePath))
            {
                BinaryReader reader = new BinaryReader(File.OpenRead(filePath));

                // go to offset
                reader.BaseStream.Seek(PlcRefOffset, SeekOrigin.Begin);

                // Read the 300 next bytes
                var buffer = reader.ReadBytes(300);

                // ReadBytes returns fewer bytes when the stream ends early. In that case neither
                // value is set.
                if (buffer.Length == 300)
                {
                    const int HardwareOffset = 240;

                    // Low byte first, then the high byte shifted by 8. For example, bytes 0x2A and
                    // 0x01 at positions 240 and 241 give 0x012A, which is 298.
                    plcHardwareIdFromFile = buffer[HardwareOffset];
                    plcHardwareIdFromFile += (ushort)(buffer[HardwareOffset + 1] << 8);

                    ushort levelValue;

                    const int LevelOffset = 246;

                    // Same little-endian layout as the hardware id, read from block positions 246
                    // and 247.
                    levelValue = buffer[LevelOffset];
                    levelValue += (ushort)(buffer[LevelOffset + 1] << 8);

                    // Only values that name a ManagementLevel member are accepted. Any other value
                    // becomes Level0, which MainRoutine rejects.
                    if (Enum.IsDefined(typeof(ManagementLevel), (int)levelValue))
                    {
                        compLevelFromFile = (ManagementLevel)Enum.ToObject(typeof(ManagementLevel), levelValue);
                        Console.WriteLine("Functional level found in binary file is {0}", compLevelFromFile);
                    }
                    else
                    {
                        compLevelFromFile = ManagementLevel.Level0;
                    }
                }

                // Closing the reader also closes the FileStream it wraps.
                reader.Close();
            }
        }

        /// <summary>
        /// Validates the inputs and prepares the shared project context. It returns the PLC
        /// reference through plcTarget, which ParseBinary passes to the generator.
        /// </summary>
        private static void CheckArguments(string filePath, ManagementLevel level, ushort plcHardwareIdFromFile, ref string plcTarget)
        {
            // Both services come from the container set up in InitializeServices.
            var lvlService = ServiceLocator.Current.GetInstance<IManagementLevelService>();

            var cliCatalog = ServiceLocator.Current.GetInstance<JaldeMex.Automation.SoMachineBasic.Catalog.ServicesCatalog.ICliCatalogService>();

            // test file exist?
            if (!System.IO.File.Exists(filePath))
            {
                // Thrown as ArgumentException so MainRoutine shows it and follows the recovery
                // path rather than the generic catch.
                throw new ArgumentException(string.Format("The file '{0}' does not exist", filePath));
            }

            // set Management level
            lvlService.Load(level);

            string plcReference = string.Empty;
            // A hardware id with no catalogue entry does not fail. It falls back to DefaultPlc, so
            // for an unrecognised id plcTarget is "TM221ME32TK".
            if (!cliCatalog.LookupDevice("PLC", plcHardwareIdFromFile, out plcReference))
            {
                plcReference = DefaultPlc;
                Console.WriteLine("No Cpu chosen : '{0}' by default", DefaultPlc);
            }
            else
            {
                Console.WriteLine("CPU found in binary file is {0}", plcReference);
            }

            // Set before the catalogue check, so the reference is already assigned even when the
            // next check throws.
            plcTarget = plcReference;

            // test PLC reference exists for this management level
            var catalog = ServiceLocator.Current.GetInstance<ServicesCatalog.ICatalogueService>();
            // A null catalogue item means the reference, including the default, is not usable; the
            // exception text names the loaded level.
            if (catalog.GetCatalogueItem(plcReference) == null)
            {
                throw new ArgumentException(string.Format("The Plc reference {0} does not exist in FL {1}", plcReference, lvlService.GetManagementLevelDescription(level)));
            }

            // Builds a project whose CPU is the chosen reference and loads it into the shared
            // context with a consistency check. ParseBinary later reads the project name from that
            // context.
            var project = new ProjectDescriptor(LocalizationResources.DefaultProjectName, true);
            Business.Controllers.ModuleEditor.PlcHelper.SetCpu(plcReference, project, false, false, false, false, false);
            ProjectHelper.LoadWithCheckConsistency(project, SoMachineBasicContext.Instance);
        }        

        /// <summary>
        /// Shows the help.
        /// </summary>
        private static void ShowHelp()
        {
            Console.WriteLine("\n");
            Console.WriteLine("ConsoleApplication [BinaryFile]");
            Console.WriteLine("\n");
            Console.WriteLine(" BinaryFile \t Binary file to parse (.dat)");
            Console.WriteLine("\n");
            Console.WriteLine("Press Enter to continue");
            Console.ReadLine();
        }

        /// <summary>
        /// Parse and create pou file from binary file
        /// </summary>
        /// <param name="arguments">Arguments</param>
        private static void ParseBinary(Arguments arguments)
        {
            // Waits one second before the parse starts.
            Thread.Sleep(1000);
            var soMachineBasicContext = ServiceLocator.Current.GetInstance<ISoMachineBasicContext>();
            var currentProject = soMachineBasicContext.CurrentProject;
            var provider = ServiceLocator.Current.GetInstance<IAsyncCodeGeneratorService>();
            // Output goes to the input file's parent directory. The callback does nothing, because
            // completion is awaited through the wait handle below.
            var binaryResult = provider.BeginLaunchBinaryParser(arguments.FilePath, arguments.PlcTarget, currentProject.Name, Directory.GetParent(arguments.FilePath).FullName, false, (asyncResult => { }), null);
            // Blocks until the parser finishes, so EndLaunchBinaryParser returns the finished
            // result.
            binaryResult.AsyncWaitHandle.WaitOne();
            var binarySuccess = provider.EndLaunchBinaryParser(binaryResult).Success;

            Console.WriteLine(binarySuccess ? "Success" : "Failed");

            if (binarySuccess)
            {
                // output file is the binary path minus dat + txt
                var outputFile = arguments.FilePath.Substring(0, arguments.FilePath.Length - 3) + "txt";
                // The name is built by replacing the last three characters, which MainRoutine
                // guarantees are "dat". For example, "prog.dat" becomes "prog.txt".
                Console.WriteLine("{0} output file has been generating", outputFile);
            }

            CloseAll();
        }

        /// <summary>
        /// Closes the application
        /// </summary>
        private static void CloseAll()
        {
            try
            {
                // Resolves the same dirty service that was started in InitializeServices.
                var projectDirtyService = ServiceLocator.Current.GetInstance<JaldeMex.Automation.SoMachineBasic.Entities.IProjectDirtyService>();

                if (projectDirtyService != null)
                {
                    projectDirtyService.Dispose();
                }

                CodeGenHelper.Dispose();

                // Called after both disposals have succeeded.
                Process.GetCurrentProcess().Close();
            }
            catch (Exception)
            {
                // Any failure in the steps above is swallowed and only "End" is printed.
                Console.WriteLine("End");
            }
        }
    }
}
