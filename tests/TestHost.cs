/*
 * TestHost builds a kernel with a functions manager, reads drive.xml from the test output folder,
 * edits it if asked, creates the device, loads the module and sets the connection status. It hooks
 * the static FunctionsManagerBrick.WindowShown event and hands each window shown to the next
 * queued answer. The hook is static, so tests run one at a time, and each host must be disposed to
 * unhook.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ArchitectureLayer.Common;
using ATV212FactorySettings;
using DD.FM.Architecture;
using DD.SysDev.Device;
using ParametersManager.Valorizations.Attributes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the host's part for a test, as the example does: kernel, functions manager, the stand-in
/// drive from stubs/drive.xml and the plug-in loaded. Answers each window shown, in turn.
/// </summary>
internal sealed class TestHost : IDisposable
{
    public readonly Kernel Kernel = new Kernel("ATV212");
    public readonly DeviceBrick Device;
    /// <summary>
    /// Answers in the order their windows are expected.
    /// </summary>
    private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
    /// <summary>
    /// Holds the first exception raised inside an answer, so that Answer can rethrow it once the
    /// blocking show call returns.
    /// </summary>
    private Exception failure;

    /// <param name="editData">When given, edits the text of drive.xml before the drive is read from it.</param>
    public TestHost(bool online = false, Func<string, string> editData = null)
    {
        Kernel.ElementsProvider.Register("ATV212#FunctionModule#FunctionModule.DD.UserFunctions", new FunctionsManagerBrick());
        string data = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "drive.xml"));
        XmlDocument document = new XmlDocument();
        document.LoadXml(editData == null ? data : editData(data));
        Device = new DeviceBrick(Kernel, document.DocumentElement);
        ATV212FactorySettingsModule.Load(Device);
        Environment(FactorySettingsTests.ConnexionStatus).ChangeFromString(null, online ? "ONLINE" : "OFFLINE");
        FunctionsManagerBrick.WindowShown += OnWindowShown;
    }

    public IAttribute Environment(string path)
    {
        return Device.ExtraDataParametersManager.GetAttribute("MDL#Environment|" + path);
    }

    /// <summary>
    /// Searches the group in order and returns null when no parameter has that id.
    /// </summary>
    public IAttribute Parameter(string group, string id, string attribute)
    {
        foreach (var parameter in Device.ParametersManager.GetModel("DeviceParameters").GetGroup(group).GetParameters())
        {
            if (parameter.Id == id) return parameter.GetAttribute(attribute);
        }
        return null;
    }

    public IAttribute TyP
    {
        get { return Device.ParametersManager.GetModel("DeviceParameters").GetConfiguration("DeviceIdentificationData").GetAttribute("FactoryValue1"); }
    }

    /// <summary>
    /// The current value of register 100 in the drive.
    /// </summary>
    public ushort DriveTyP { get { return Device.ProtocolsManager.Drive[100]; } }

    /// <summary>Runs the factory settings service, answering the windows it shows with the given answers.</summary>
    public bool RunService(params Action<Form>[] windowAnswers)
    {
        // The internal service returns an object array whose first element is the bool outcome.
        return (bool)Answer(() => ((object[])Kernel.ServicesManager.ExecuteInternalService("ATV212FactorySettings", new object[0]))[0], windowAnswers);
    }

    public T Answer<T>(Func<T> show, params Action<Form>[] windowAnswers)
    {
        foreach (var answer in windowAnswers) answers.Enqueue(answer);
        T result = show();
        // An answer that failed is rethrown wrapped, and the first such exception wins.
        if (failure != null) throw new Exception("while answering a window", failure);
        // Every queued answer must be used, so a window the service skipped also fails the test.
        Assert.Empty(answers);
        return result;
    }

    private void OnWindowShown(Form window)
    {
        try
        {
            Assert.NotEmpty(answers);
            answers.Dequeue()(window);
        }
        catch (Exception e)
        {
            failure = failure ?? e;
            // Closing the window lets a modal show return, so a failed answer cannot hang the
            // test.
            window.Close();
        }
    }

    public static T Find<T>(Control window, string name) where T : Control
    {
        // Searches all descendants and takes the first match. It throws IndexOutOfRangeException
        // if no control has that name.
        return (T)window.Controls.Find(name, true)[0];
    }

    public static void Click(Control window, string name)
    {
        Control control = window.Controls.Find(name, true)[0];
        // Calls the protected OnClick method through reflection, so the Click handlers of any
        // control run, PictureBoxes included.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    public void Dispose()
    {
        FunctionsManagerBrick.WindowShown -= OnWindowShown;
    }
}
