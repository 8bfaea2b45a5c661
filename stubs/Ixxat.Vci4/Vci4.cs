// Stand-in for the Ixxat VCI4 .NET API (not available here): only the members the program calls,
// written from its callers (src/CAN_Bus/Interfaces/Ixxat.cs, src/CAN_Bus/Channel/Ixxat.cs).
// The device manager lists no device, because this machine has no Ixxat driver or adapter.
using System;
using System.Collections;
using Ixxat.Vci4.Bal;

namespace Ixxat.Vci4
{
    /// <summary>
    /// Entry point of the VCI: gives the device manager and the message factory.
    /// </summary>
    public sealed class VciServer
    {
        private static readonly VciServer _instance = new VciServer();

        private VciServer()
        {
        }

        public static VciServer Instance() => _instance;

        /// <summary>
        /// A new manager per call; the callers dispose it after use.
        /// </summary>
        public IVciDeviceManager DeviceManager => new NoDeviceManager();

        public IMessageFactory MsgFactory { get; } = new NoMessageFactory();

        private sealed class NoDeviceManager : IVciDeviceManager
        {
            public IVciDeviceList GetDeviceList() => new NoDeviceList();

            public void Dispose()
            {
            }
        }

        private sealed class NoDeviceList : IVciDeviceList
        {
            public IEnumerator GetEnumerator() => new IVciDevice[0].GetEnumerator();

            public void Dispose()
            {
            }
        }

        private sealed class NoMessageFactory : IMessageFactory
        {
            public object CreateMsg(Type type)
            {
                throw new NotSupportedException("Ixxat VCI stand-in: no Ixxat device on this machine.");
            }
        }
    }

    public interface IMessageFactory
    {
        object CreateMsg(Type type);
    }

    public interface IVciDeviceManager : IDisposable
    {
        IVciDeviceList GetDeviceList();
    }

    /// <summary>
    /// Enumerates IVciDevice objects.
    /// </summary>
    public interface IVciDeviceList : IEnumerable, IDisposable
    {
    }

    public interface IVciDevice : IDisposable
    {
        string Description { get; }

        /// <summary>
        /// A Guid or a string; the callers handle both.
        /// </summary>
        object UniqueHardwareId { get; }

        IVciCtrlInfo[] Equipment { get; }

        IBalObject OpenBusAccessLayer();
    }

    public interface IVciCtrlInfo
    {
        string BusType { get; }

        string ControllerType { get; }
    }
}

namespace Ixxat.Vci4.Bal
{
    /// <summary>
    /// Bus access layer of one device; a socket is an ICanControl or an ICanChannel.
    /// </summary>
    public interface IBalObject : IDisposable
    {
        object OpenSocket(byte portNo, Type socketType);
    }
}
