// Stand-in for the Ixxat VCI4 .NET API (not available here): only the members the program calls,
// written from its callers (src/CAN_Bus/Interfaces/Ixxat.cs, src/CAN_Bus/Channel/Ixxat.cs).
// This file: the VCI server, its device manager with the one attached USB-to-CAN adapter (one CAN
// controller), the adapter's bus access layer, and the message factory. The adapter's controller
// and its line are in UsbToCan.cs.
using System;
using System.Collections;
using System.Linq;
using System.Text;
using Ixxat.Vci4.Bal;
using Ixxat.Vci4.Bal.Can;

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
        public IVciDeviceManager DeviceManager => new DeviceManagerObject();

        public IMessageFactory MsgFactory { get; } = new MessageFactory();

        private sealed class DeviceManagerObject : IVciDeviceManager
        {
            public IVciDeviceList GetDeviceList() => new DeviceList();

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// The attached devices: the one USB-to-CAN adapter.
        /// </summary>
        private sealed class DeviceList : IVciDeviceList
        {
            public IEnumerator GetEnumerator() => new IVciDevice[] { new UsbToCanDevice() }.GetEnumerator();

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Creates CAN messages (ICanMessage), the one type the program asks for.
        /// </summary>
        private sealed class MessageFactory : IMessageFactory
        {
            public object CreateMsg(Type type)
            {
                if (type == typeof(ICanMessage))
                    return new CanMessage();
                throw new NotSupportedException("Ixxat VCI stand-in: no message of type " + type);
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

    /// <summary>
    /// The USB-to-CAN adapter as the device list gives it: each listing gives a new object of the
    /// same adapter, so disposing it releases nothing that is open.
    /// </summary>
    internal sealed class UsbToCanDevice : IVciDevice
    {
        /// <summary>
        /// Its serial number as the callers decode it: a Guid whose bytes start with "HW", the
        /// serial number in ASCII up to the first zero byte.
        /// </summary>
        private static readonly Guid _hardware_id = new Guid(Encoding.ASCII.GetBytes("HW000001").Concat(new byte[8]).ToArray());

        public string Description => "USB-to-CAN";

        public object UniqueHardwareId => _hardware_id;

        /// <summary>
        /// One CAN controller (port 0).
        /// </summary>
        public IVciCtrlInfo[] Equipment => new IVciCtrlInfo[] { new CtrlInfo() };

        public IBalObject OpenBusAccessLayer() => new BusAccessLayer();

        public void Dispose()
        {
        }

        private sealed class CtrlInfo : IVciCtrlInfo
        {
            public string BusType => "CAN";

            public string ControllerType => "SJA1000";
        }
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

    /// <summary>
    /// The adapter's bus access layer: sockets on its one CAN controller (port 0). Sockets live
    /// until they are disposed themselves; disposing the layer only stops it from opening more.
    /// </summary>
    internal sealed class BusAccessLayer : IBalObject
    {
        private bool _disposed;

        public object OpenSocket(byte portNo, Type socketType)
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(IBalObject));
            if (portNo != 0)
                throw new ArgumentOutOfRangeException(nameof(portNo), portNo, "Ixxat VCI stand-in: the adapter has one CAN controller (port 0).");
            if (socketType == typeof(ICanControl))
                return new CanControl();
            if (socketType == typeof(ICanChannel))
                return new CanChannel();
            throw new NotSupportedException("Ixxat VCI stand-in: no socket of type " + socketType);
        }

        public void Dispose() => _disposed = true;
    }
}
