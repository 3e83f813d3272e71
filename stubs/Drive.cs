/*
 * Stand-in for the drive and the drive libraries (not to be had): the drive is an in-memory
 * register map behind a link; the service tool connects, writes, reads back and disconnects; the
 * transfer tool uploads a group; the parameter manager port finds parameters by mnemonic.
 */
using System.Collections.Generic;
using System.Xml;
using CommunicationService;
using DD.SysDev.Architecture;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace CommunicationService
{
    /// <summary>The drive: registers by address, reached only while the link is connected.</summary>
    public class Drive
    {
        private readonly Dictionary<ushort, ushort> registers = new Dictionary<ushort, ushort>();

        public Drive(XmlElement element)
        {
            foreach (XmlElement register in element.SelectNodes("register"))
            {
                registers.Add(ushort.Parse(register.GetAttribute("address")), ushort.Parse(register.GetAttribute("value")));
            }
        }

        public bool Connected { get; private set; }
        public int ProtocolTimeoutResets { get; private set; }
        public ushort this[ushort address] { get { return registers[address]; } }

        public void Connect() { Connected = true; }
        public void Disconnect() { Connected = false; }

        public bool Write(ushort address, ushort value)
        {
            if (!Connected || !registers.ContainsKey(address))
            {
                return false;
            }
            registers[address] = value;
            return true;
        }

        public bool Read(ushort address, out ushort value)
        {
            value = 0;
            return Connected && registers.TryGetValue(address, out value);
        }

        public void ResetProtocolTimeout()
        {
            if (Connected)
            {
                ProtocolTimeoutResets++;
            }
        }
    }
}

namespace ProtocolsManager
{
    public class ProtocolsManagerBrick
    {
        private readonly string protocol;

        public ProtocolsManagerBrick(XmlElement drive)
        {
            protocol = drive.GetAttribute("protocol");
            Drive = new Drive(drive);
        }

        public Drive Drive { get; private set; }

        public string GetWorkingPhysicalProtocol()
        {
            return protocol;
        }
    }
}

namespace ATV212DriveV1Services.Command
{
    public class ServiceTool
    {
        private readonly Drive drive;

        public ServiceTool(IDeviceBrick device)
        {
            drive = device.ProtocolsManager.Drive;
        }

        public void Connect() { drive.Connect(); }
        public void Disconnect() { drive.Disconnect(); }
        public void ResetProtocolTimeout() { drive.ResetProtocolTimeout(); }

        public bool WriteParameter(IParameter parameter, ushort value)
        {
            return drive.Write(((Parameter)parameter).Address, value);
        }

        public bool ReadParameters(IParameter parameter, ref ushort value)
        {
            ushort read;
            if (!drive.Read(((Parameter)parameter).Address, out read))
            {
                return false;
            }
            value = read;
            return true;
        }
    }
}

namespace ATV212DriveV1Services.Common
{
    public class TransfertTool
    {
        private readonly Drive drive;

        public TransfertTool(IDeviceBrick device)
        {
            drive = device.ProtocolsManager.Drive;
        }

        /// <summary>The link to the drive while it is connected, else null.</summary>
        public Drive CommunicationService { get { return drive.Connected ? drive : null; } }

        public void Disconnect() { drive.Disconnect(); }

        /// <summary>Reads each parameter of the group from the drive into its Value.</summary>
        public bool LaunchUploadFromGroup(IGroup group)
        {
            foreach (IParameter parameter in group.GetParameters())
            {
                ushort value;
                if (!drive.Read(((Parameter)parameter).Address, out value) || !parameter.GetAttribute("Value").ChangeFrom(this, value))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

namespace ATV212ParameterManager
{
    public interface IATV212ParameterManagerPort
    {
        IGroup GetGroup(string id);
        object GetElementByMnemo(string mnemonic);
    }

    /// <summary>The drive's parameters as the drive libraries see them, over the device's models.</summary>
    public class ATV212ParameterManagerPort : IATV212ParameterManagerPort
    {
        private readonly IDeviceBrick device;

        public ATV212ParameterManagerPort(IDeviceBrick device)
        {
            this.device = device;
        }

        public IGroup GetGroup(string id)
        {
            foreach (IModel model in device.ParametersManager.GetModels())
            {
                IGroup group = model.GetGroup(id);
                if (group != null)
                {
                    return group;
                }
            }
            return null;
        }

        public object GetElementByMnemo(string mnemonic)
        {
            foreach (Model model in device.ParametersManager.GetModels())
            {
                foreach (Parameter parameter in model.Parameters)
                {
                    if (parameter.Mnemonic == mnemonic)
                    {
                        return parameter;
                    }
                }
            }
            return null;
        }
    }
}
