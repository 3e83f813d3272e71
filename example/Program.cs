/*
 * The start: does the host's part and no more, on the stand-in host and drive (stubs/).
 *   ATV212FactorySettings.Example.exe [data file]          runs the factory settings function
 *   ATV212FactorySettings.Example.exe caution [data file]  shows the caution panel, closed by its caller
 * The data file is stubs/drive.xml unless a path is given.
 */
using System;
using System.IO;
using System.Threading;
using ArchitectureLayer.Common;
using ATV212FactorySettings;
using ATV212ParameterManager;
using DD.FM.Architecture;
using DD.SysDev.Device;
using ParametersManager.Valorizations.Parameters;

internal static class Program
{
    /// <summary>
    /// Windows Forms, which shows the dialogs and panels modally on this thread, expects the thread
    /// to be a single-threaded apartment.
    /// </summary>
    [STAThread]
    private static int Main(string[] args)
    {
        // After "caution" the file is the second argument: "caution x.xml" gives dataFile "x.xml",
        // while a lone "caution" falls back to drive.xml beside the executable.
        bool caution = args.Length > 0 && args[0] == "caution";
        int fileArgument = caution ? 1 : 0;
        string dataFile = args.Length > fileArgument ? args[fileArgument] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "drive.xml");

        Kernel kernel = new Kernel("ATV212");
        // This is registered before the module loads, because Load fetches the functions manager
        // from the kernel's elements by path and registers its dialogs on it; a missing element
        // comes back as null.
        kernel.ElementsProvider.Register("ATV212#FunctionModule#FunctionModule.DD.UserFunctions", new FunctionsManagerBrick());
        // Besides reading parameters, environment and registers from the file, the device
        // registers the PauseConnect and ContinueConnect services, which answer whether the
        // environment's connection status reads ONLINE.
        DeviceBrick device = DeviceBrick.Load(kernel, dataFile);
        ATV212FactorySettingsModule.Load(device);

        if (caution)
        {
            DeferredCloseDialogBox.ModalParam param = new DeferredCloseDialogBox.ModalParam("The drive's current settings will be lost.");
            // Once the panel signals BeforeClosing, this background thread prints its result and a
            // second later sets CloseDialogBox, which closes the panel.
            new Thread(() =>
            {
                param.BeforeClosing.WaitOne();
                Console.WriteLine("caution panel answered " + param.Result + "; closing it");
                Thread.Sleep(1000);
                param.CloseDialogBox.Set();
            }) { IsBackground = true }.Start();
            Console.WriteLine("caution panel result: " + ATV212FactorySettingPanel.ShowModal(kernel, new object[] { "Danger: reset to factory settings", param }));
            return 0;
        }

        // Runs the service that the module registered; FunctionService.Execute wraps the
        // function's bool in a one-element array, so answer[0] is that bool.
        object[] answer = (object[])kernel.ServicesManager.ExecuteInternalService("ATV212FactorySettings", new object[0]);
        Console.WriteLine("function result: " + answer[0]);
        ATV212ParameterManagerPort port = new ATV212ParameterManagerPort(device);
        foreach (string groupId in new[] { "ModbusSL_TypBasedFactorySettings", "ModbusSL_TypBased_ReferenceBased_FactorySettings", "ModbusSL_FactorySettings" })
        {
            foreach (IParameter parameter in port.GetGroup(groupId).GetParameters())
            {
                // ModifiedFS is a property of the Value attribute and, like FactoryValue, may be
                // absent, in which case it is left out of the line.
                var modified = parameter.GetAttribute("Value").GetProperty("ModifiedFS");
                Console.WriteLine("{0}/{1}: Value {2}, FactoryValue {3}{4}", groupId, parameter.Id, parameter.GetAttribute("Value").AsString(),
                    parameter.GetAttribute("FactoryValue")?.AsString(), modified == null ? "" : ", ModifiedFS " + modified.AsString());
            }
        }
        Console.WriteLine("tyP attribute: " + device.ParametersManager.GetModel("DeviceParameters").GetConfiguration("DeviceIdentificationData").GetAttribute("FactoryValue1").AsString());
        foreach (string path in new[] { "CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text", "CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text",
            "CFG#States|CFG#AdditionnalStates|CFG#FCSStates|PRM#suspendDuringFCS|ATB#value", "CFG#States|CFG#AdditionnalStates|CFG#FCSStates|PRM#FCSInProgress|ATB#value" })
        {
            Console.WriteLine("{0}: '{1}'", path, device.ExtraDataParametersManager.GetAttribute("MDL#Environment|" + path).AsString());
        }
        // The indexer reads the register map directly, without the Connected check that Read
        // makes, so this works whether or not the link is connected.
        Console.WriteLine("drive tyP register: " + device.ProtocolsManager.Drive[((Parameter)port.GetElementByMnemo("tyP")).Address]);
        return 0;
    }
}
