/*
 * Stand-in for the drive-configuration host's framework (not to be had): the kernel with its
 * elements and synchronous services, the FunctionService base, and the device brick that holds
 * the drive's parameters, the host's environment and the link to the drive, read from a data file.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.SysDev.Architecture;
using ParametersManager.Valorizations.Model;
using ProtocolsManager;

namespace ArchitectureLayer.Architecture
{
    public interface IArchitectureElement
    {
        IKernel Kernel { get; }
    }

    public interface IKernel
    {
        string DomainId { get; }
        ElementsProvider ElementsProvider { get; }
        ServicesManager ServicesManager { get; }
    }

    /// <summary>Elements of the host, found by their path.</summary>
    public class ElementsProvider
    {
        private readonly Dictionary<string, object> elements = new Dictionary<string, object>();

        public void Register(string path, object element)
        {
            elements[path] = element;
        }

        public T GetElement<T>(string path) where T : class
        {
            object element;
            elements.TryGetValue(path, out element);
            return element as T;
        }
    }
}

namespace ArchitectureLayer.Services
{
    /// <summary>Synchronous services of the host, called by name.</summary>
    public class ServicesManager
    {
        private readonly Dictionary<string, Func<object[], object>> services = new Dictionary<string, Func<object[], object>>();

        public void RegisterSynchronousService(string name, Func<object[], object> service)
        {
            services[name] = service;
        }

        public bool SynchronousServiceRegistered(string name)
        {
            return services.ContainsKey(name);
        }

        public object ExecuteInternalService(string name, object[] arguments)
        {
            return services[name](arguments);
        }
    }
}

namespace ArchitectureLayer.Common
{
    public class Kernel : IKernel
    {
        public Kernel(string domainId)
        {
            DomainId = domainId;
        }

        public string DomainId { get; private set; }
        public ElementsProvider ElementsProvider { get; } = new ElementsProvider();
        public ServicesManager ServicesManager { get; } = new ServicesManager();
    }
}

namespace DD.FM
{
    /// <summary>A function that the host runs as a synchronous service.</summary>
    public abstract class FunctionService
    {
        protected readonly IKernel kernel;

        protected FunctionService(string id, string name, IArchitectureElement owner)
        {
            kernel = owner.Kernel;
        }

        protected abstract bool ExecuteFunction();

        /// <summary>Runs the function; the answer holds its result.</summary>
        public object Execute(object[] arguments)
        {
            return new object[] { ExecuteFunction() };
        }
    }
}

namespace DD.SysDev.Architecture
{
    public interface IDeviceBrick
    {
        IDeviceBrick ParentDevice { get; }
        ModelsManager ParametersManager { get; }
        ProtocolsManagerBrick ProtocolsManager { get; }
    }
}

namespace DD.SysDev.Device
{
    /// <summary>
    /// A device of the host. Its data file holds the drive's parameters ("parameters"), the host's
    /// environment ("extraData") and the drive's registers ("drive"). It answers the host's
    /// PauseConnect and ContinueConnect services with whether the host is online.
    /// </summary>
    public class DeviceBrick : IDeviceBrick, IArchitectureElement
    {
        private const string ConnexionStatusPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";

        public DeviceBrick(IKernel kernel, XmlElement description)
        {
            Kernel = kernel;
            ParametersManager = new ModelsManager((XmlElement)description.SelectSingleNode("parameters"));
            ExtraDataParametersManager = new ModelsManager((XmlElement)description.SelectSingleNode("extraData"));
            ProtocolsManager = new ProtocolsManagerBrick((XmlElement)description.SelectSingleNode("drive"));
            Func<object[], object> answerOnline = arguments => new object[] { ExtraDataParametersManager.GetAttribute(ConnexionStatusPath).AsString() == "ONLINE" };
            kernel.ServicesManager.RegisterSynchronousService("PauseConnect", answerOnline);
            kernel.ServicesManager.RegisterSynchronousService("ContinueConnect", answerOnline);
        }

        public static DeviceBrick Load(IKernel kernel, string dataFile)
        {
            XmlDocument document = new XmlDocument();
            document.Load(dataFile);
            return new DeviceBrick(kernel, document.DocumentElement);
        }

        public IKernel Kernel { get; private set; }
        public IDeviceBrick ParentDevice { get { return null; } }
        public ModelsManager ParametersManager { get; private set; }
        public ModelsManager ExtraDataParametersManager { get; private set; }
        public ProtocolsManagerBrick ProtocolsManager { get; private set; }
    }
}
