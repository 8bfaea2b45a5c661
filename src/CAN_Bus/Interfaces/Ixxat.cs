/*
 * Drives an Ixxat VCI CAN adapter behind the common Base interface. Open picks the device at a
 * given position in the VCI device list into mDevice. InitSocket then opens that device's bus
 * access layer and first CAN socket, sets bit rate, frame modes and filters, and starts the line.
 * mDevice, Bal and mCanCtl are shared state that the status queries read and Close disposes, while
 * the device manager and list used for lookup are disposed in finally blocks on every path. Errors
 * are reported as State messages instead of propagating, and status queries return neutral
 * defaults when no controller is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Gui.Notify;
using Ixxat.Vci4;
using Ixxat.Vci4.Bal;
using Ixxat.Vci4.Bal.Can;
using Localization;
using Utility;

namespace CAN_Bus.Interfaces
{
    public class Ixxat : Base
    {
        /// <summary>
        /// Device chosen by SelectDevice or SelectFirstDevice; InitSocket opens its bus access
        /// layer from it, and Close disposes it.
        /// </summary>
        private IVciDevice mDevice;
        /// <summary>
        /// Controller of the opened socket, created in InitSocket; it is null until then, which is
        /// why the status queries check it.
        /// </summary>
        private ICanControl mCanCtl;

        #region Properties
        /// <summary>
        /// Bus access layer opened from mDevice; it is cleared at the start of each InitSocket, so
        /// it stays null if opening fails.
        /// </summary>
        public IBalObject Bal { get; private set; }

        #endregion Properties    
        
        /// <summary>
        /// The result depends only on InitSocket. SelectDevice reports its own errors but does not
        /// stop the call, so a failed lookup surfaces as an initialization error when mDevice was
        /// never set.
        /// </summary>
        public override bool Open(byte index)
        {
            //Virtuellen Port Schnittstelle öffnen
            SelectDevice(index);

            // Socket 0 is always used, whatever the device index.
            if (InitSocket(0))
                return true;

            return false;
        }

        public override void Close() => FinalizeApp();

        /// <summary>
        /// Returns one line per device found, with its description and serial number text; on any
        /// exception the error is reported and an empty list is returned.
        /// </summary>
        public override List<string> ConnectedDevicesInfo()
        {
            IVciDeviceManager mVciDeviceManager = null;
            IVciDeviceList mDeviceList = null;
            IEnumerator mEnumerator = null;

            try
            {
                mVciDeviceManager = VciServer.Instance().DeviceManager;

                mDeviceList = mVciDeviceManager.GetDeviceList();

                List<string> devices = new List<string>();

                foreach (IVciDevice device in mDeviceList)
                {
                    // Copied into a local because GetSerialNumberText takes its argument by ref.
                    object uniqueHardwareId = device.UniqueHardwareId;
                    devices.Add($"Interface: {device.Description}, Serial number: {GetSerialNumberText(ref uniqueHardwareId)} ");
                }

                return devices;
            }
            catch (Exception exc)
            {
                State.AddErrMessage(Manager.GetText("Error_0") + exc.Message);
                return new List<string>();
            }
            finally
            {
                // Runs on both success and failure; DisposeVciObject ignores nulls, so objects
                // that were never created are skipped.
                DisposeVciObject(mVciDeviceManager);
                DisposeVciObject(mDeviceList);
                DisposeVciObject(mEnumerator);
            }
        }

        /// <summary>
        /// Behaves like SelectDevice with index 0: takes the first enumerated device and reports
        /// its first controller's bus and controller type, its description and its serial number.
        /// </summary>
        private void SelectFirstDevice()
        {
            IVciDeviceManager mVciDeviceManager = null;
            IVciDeviceList mDeviceList = null;
            IEnumerator mEnumerator = null;

            try
            {
                mVciDeviceManager = VciServer.Instance().DeviceManager;

                mDeviceList = mVciDeviceManager.GetDeviceList();

                mEnumerator = mDeviceList.GetEnumerator();

                mEnumerator.MoveNext();
                mDevice = mEnumerator.Current as IVciDevice;

                IVciCtrlInfo mCtrlInfo = mDevice.Equipment[0];
                State.AddMessage(string.Format(Manager.GetText("BusType_0"), mCtrlInfo.BusType));
                State.AddMessage(string.Format(Manager.GetText("CtrlType_0"), mCtrlInfo.ControllerType));

                object hardwareId = mDevice.UniqueHardwareId;
                string serialNr = GetSerialNumberText(ref hardwareId);
                State.AddMessage(Manager.GetText("Interface____") + mDevice.Description + "\n");
                State.AddMessage(Manager.GetText("Serial_number") + serialNr + "\n");
            }
            catch (Exception exc)
            {
                State.AddErrMessage(Manager.GetText("Error_0") + exc.Message);
            }
            finally
            {
                DisposeVciObject(mVciDeviceManager);
                DisposeVciObject(mDeviceList);
                DisposeVciObject(mEnumerator);
            }
        }

        /// <summary>
        /// Advances the enumerator index times and then once more, so index 0 selects the first
        /// device and index 2 selects the third.
        /// </summary>
        private void SelectDevice(int index)
        {
            IVciDeviceManager mVciDeviceManager = null;
            IVciDeviceList mDeviceList = null;
            IEnumerator mEnumerator = null;

            try
            {
                mVciDeviceManager = VciServer.Instance().DeviceManager;

                mDeviceList = mVciDeviceManager.GetDeviceList();

                mEnumerator = mDeviceList.GetEnumerator();

                for (int i = 0; i < index; i++)
                {
                    mEnumerator.MoveNext();
                }

                mEnumerator.MoveNext();
                mDevice = mEnumerator.Current as IVciDevice;

                // Only the first controller in the device's equipment is reported, matching the
                // socket 0 that Open initializes.
                IVciCtrlInfo mCtrlInfo = mDevice.Equipment[0];
                State.AddMessage(string.Format(Localization.Manager.GetText("BusType_0"), mCtrlInfo.BusType));
                State.AddMessage(string.Format(Localization.Manager.GetText("CtrlType_0"), mCtrlInfo.ControllerType));

                object hardwareId = mDevice.UniqueHardwareId;
                string serialNr = GetSerialNumberText(ref hardwareId);
                State.AddMessage(Localization.Manager.GetText("Interface____") + mDevice.Description + "\n");
                State.AddMessage(Localization.Manager.GetText("Serial_number") + serialNr + "\n");
            }
            catch (Exception exc)
            {
                // Any failure is only reported here, including the case where no device exists at
                // that position; mDevice keeps whatever value it had when the exception occurred.
                State.AddErrMessage(Localization.Manager.GetText("Error_0") + exc.Message);
            }
            finally
            {
                DisposeVciObject(mVciDeviceManager);
                DisposeVciObject(mDeviceList);
                DisposeVciObject(mEnumerator);
            }
        }

        /// <summary>
        /// Sets up and starts the CAN line on socket canNo of mDevice. It returns true only if
        /// every step up to StartLine succeeded; otherwise it reports the exception and returns
        /// false.
        /// </summary>
        private bool InitSocket(byte canNo)
        {
            Bal = null;
            bool result = false;

            try
            {
                Bal = (IBalObject)mDevice.OpenBusAccessLayer();
                mCanCtl = Bal.OpenSocket(canNo, typeof(ICanControl)) as ICanControl;

                // The bit rate is fixed at 250 kbit/s with standard and extended frames, and error
                // frames are also received only when the configuration flag allows it.
                if(ProgrammConfig.CAN_Bus_Interface_Accept_Error_Messages)
                    mCanCtl.InitLine(CanOperatingModes.Standard | CanOperatingModes.Extended | CanOperatingModes.ErrFrame, CanBitrate.Cia250KBit);
                else
                    mCanCtl.InitLine(CanOperatingModes.Standard | CanOperatingModes.Extended, CanBitrate.Cia250KBit);

                // The line status is reported once after InitLine, before the filters are set and
                // the line is started.
                State.AddMessage(string.Format(Localization.Manager.GetText("LineStatus_0"), mCanCtl.LineStatus));

                // CAN Filter
                if (ProgrammConfig.CAN_Bus_Interface_Use_Filter)
                {
                    // Filter IDs and masks for standard frames are registered after InitLine and
                    // before StartLine, so they are in place when the line starts.
                    mCanCtl.AddFilterIds(CanFilter.Std, 0xc2, 0x1fff);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0x402, 0x1fff);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0x510, 0x1fff);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0x804, 0x1fff);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0x806, 0x1fff);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0x80a, 0x1fff);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0x80E, 0x1fff);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0x82A, 0x1fff);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0xB10, 0x1f01);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0xA00, 0x1f79);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0xC00, 0x1e01);
                    mCanCtl.AddFilterIds(CanFilter.Std, 0xE00, 0x1e01);
                    mCanCtl.SetAccFilter(CanFilter.Std, 0x80000000, 0xFFFFFFFF);
                    mCanCtl.SetAccFilter(CanFilter.Ext, 0, 0);
                }
                else
                {
                    // Without filtering, both the standard and the extended acceptance filter get
                    // code and mask zero.
                    mCanCtl.SetAccFilter(CanFilter.Std, 0, 0);
                    mCanCtl.SetAccFilter(CanFilter.Ext, 0, 0);
                }

                // Started last, once the mode, bit rate and filters are set.
                mCanCtl.StartLine();

                result = true;

                State.AddMessage(Localization.Manager.GetText("Init_Socket_succeeded"));
            }
            catch (Exception exc)
            {
                State.AddErrMessage(Localization.Manager.GetText("Error_Initializing_socket_failed_") + exc.Message);
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Convert the serial number information of an VCI object to text.
        /// </summary>
        /// <param name="serialNumberGuid">
        /// GUID instance whose byte array contains the serial number information.
        /// </param>
        /// <returns>
        /// A text containing the serial number information.
        /// </returns>
        /// <remarks>
        /// GUIDs containing serial number information are created by the functions
        /// IVciDevice.UniqueHardwareId and IVciDeviceInfo.UniqueHardwareId.
        /// Only in case that:
        /// - the serial number is contained in the GUID instance and
        /// - the first two bytes of the GUID's byte array are 'HW'
        /// this function will return the serial number.
        /// </remarks>
        private string GetSerialNumberText(ref object serialNumberGuid)
        {
            string serialNumberText;

            // A Guid is converted through its 16-byte array and anything else is cast to string. A
            // value of another type therefore throws InvalidCastException, and a null argument
            // throws on GetType.
            if (serialNumberGuid.GetType() == typeof(Guid))
            {
                Guid serialNumber = (Guid)serialNumberGuid;
                Byte[] uuid = serialNumber.ToByteArray();

                // For example, bytes 'H','W','1','2',0,... give "HW12". Copying stops at the first
                // zero byte or after all 16 bytes, and the prefix itself is kept in the text.
                if (uuid[0] == 'H' && uuid[1] == 'W')
                {
                    serialNumberText = "";
                    int i = 0;

                    do
                    {
                        if (uuid[i] == 0)
                        {
                            break;
                        }
                        else
                        {
                            serialNumberText += ((char)(uuid[i])).ToString();
                        }

                        i++;

                    } while (i != uuid.Length);
                }
                else
                {
                    // Other GUIDs fall back to the standard Guid text form.
                    serialNumberText = serialNumberGuid.ToString();
                }
            }
            else
            {
                // Let this function also act on string type parameter.
                // The VciMngr SDK for .Net contains functions in which serial number
                // information are passed as string type object.
                string uuid = (string)serialNumberGuid;
                serialNumberText = "";
                // Characters are copied up to the first '\0', so "AB\0C" yields "AB".
                for (int i = 0; i < uuid.Length; i++)
                {
                    if (uuid[i] == 0)
                    {
                        break;
                    }
                    else
                    {
                        serialNumberText += ((char)(uuid[i])).ToString();
                    }
                }
            }

            return serialNumberText;
        }

        /// <summary>
        /// Length of one timestamp tick, computed as divisor over clock frequency. For example,
        /// divisor 1 at 1,000,000 gives 0.000001, which is seconds per tick when the frequency is
        /// in hertz. It reads mCanCtl without a null check, so it needs a successful Open first.
        /// </summary>
        public override double Tick_Duration()
        {
            return (double)mCanCtl.TimeStampCounterDivisor / (double)mCanCtl.ClockFrequency;
        }

        /// <summary>
        /// Disposes the bus access layer, the controller and the device in that order, reporting
        /// success or failure for the last two. A controller or device that was never created
        /// counts as a failure, because DisposeVciObject returns false for null.
        /// </summary>
        private void FinalizeApp()
        {
            // Close the CAN channel and dispose the VCI object
            DisposeVciObject(Bal);

            if (DisposeVciObject(mCanCtl))
            {
                State.AddMessage(Localization.Manager.GetText("CAN_controllerr_disposed"));
            }
            else
            {
                State.AddErrMessage(Localization.Manager.GetText("Error_disposing_CAN_controller"));
            }

            if (DisposeVciObject(mDevice))
            {
                State.AddMessage(Localization.Manager.GetText("VCI_device_disposed"));
            }
            else
            {
                State.AddErrMessage(Localization.Manager.GetText("Error_disposing_VCI_device"));
            }
        }

        /// <summary>
        /// Returns true only when obj is non-null and implements IDisposable, after disposing it;
        /// null or non-disposable objects give false and are left untouched.
        /// </summary>
        public bool DisposeVciObject(object obj)
        {
            if (obj != null)
            {
                IDisposable disp = obj as IDisposable;
                if (disp != null)
                {
                    disp.Dispose();
                    obj = null;
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Returns the controller's line status text. Before Open, or if reading the status throws,
        /// it returns an empty string, and in the throwing case the message is reported.
        /// </summary>
        public override string LineStatus()
        {
            try
            {
                if (mCanCtl != null)
                {
                    var status = mCanCtl.LineStatus;
                    return status.ToString();
                }
            }
            catch (Exception e)
            {
                State.AddErrMessage(e.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// This query and the following ones share one pattern: read LineStatus afresh and return
        /// one field of it. They fall back to false or zero when there is no controller or when the
        /// read throws.
        /// </summary>
        public override bool LineDataOverrun()
        {
            try
            {
                if (mCanCtl != null)
                {
                    var status = mCanCtl.LineStatus;
                    return status.HasDataOverrun;
                }
            }
            catch (Exception e)
            {
                State.AddErrMessage(e.Message);
            }

            return false;
        }

        public override bool LineErrorOverrun()
        {
            try
            {
                if (mCanCtl != null)
                {
                    var status = mCanCtl.LineStatus;
                    return status.HasErrorOverrun;
                }
            }
            catch (Exception e)
            {
                State.AddErrMessage(e.Message);
            }

            return false;
        }

        public override bool LineBusOff()
        {
            try
            {
                if (mCanCtl != null)
                {
                    var status = mCanCtl.LineStatus;
                    return status.IsBusOff;
                }
            }
            catch (Exception e)
            {
                State.AddErrMessage(e.Message);
            }

            return false;
        }

        public override bool LineBusCErr()
        {
            try
            {
                if (mCanCtl != null)
                {
                    var status = mCanCtl.LineStatus;
                    return status.IsBusCErr;
                }
            }
            catch (Exception e)
            {
                State.AddErrMessage(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Bus load as reported in the controller's line status; 0 also results when there is no
        /// controller or the read fails.
        /// </summary>
        public override byte LineBusLoad()
        {
            try
            {
                if (mCanCtl != null)
                {
                    var status = mCanCtl.LineStatus;
                    return status.Busload;
                }
            }
            catch (Exception e)
            {
                State.AddErrMessage(e.Message);
            }

            return 0;
        }

        /// <summary>
        /// Always false for this interface, independent of the controller state.
        /// </summary>
        public override bool LineError()
        {
            return false;
        }

        /// <summary>
        /// Convert a CAN message's information to text.
        /// </summary>
        /// <returns>
        /// A text containing information about the CAN message.
        /// </returns>
        public string MessageDescription(ICanMessage canMessage)
        {
            // Unknown frame types fall through to the Data case. An Info or Error frame whose
            // first data byte matches no listed value breaks out to the same time, hex ID and
            // length text at the end.
            switch (canMessage.FrameType)
            {
                default:
                case CanMsgFrameType.Data:
                    // For example, time stamp 1234, identifier 0x1A and length 8 give "Time:
                    // 1234  ID:  1A  DLC: 8", with the time right-aligned to 10 columns and the ID
                    // to 3 hex columns.
                    return string.Format("Time: {0,10}  ID: {1,3:X}  DLC: {2,1}", canMessage.TimeStamp, canMessage.Identifier, canMessage.DataLength);
                case CanMsgFrameType.Info:
                    // For info frames the first data byte holds the event code.
                    switch ((CanMsgInfoValue)canMessage[0])
                {
                    case CanMsgInfoValue.Start:
                        return string.Format("CAN started...");
                    case CanMsgInfoValue.Stop:
                        return string.Format("CAN stopped...");
                    case CanMsgInfoValue.Reset:
                        return string.Format("CAN reseted...");
                    }
                    break;
                case CanMsgFrameType.Error:
                    // For error frames the first data byte holds the error kind.
                    switch ((CanMsgError)(canMessage[0]))
                {
                    case CanMsgError.Stuff:
                        return string.Format("stuff error...");
                    case CanMsgError.Form:
                        return string.Format("form error...");
                    case CanMsgError.Ack:
                        return string.Format("acknowledgment error...");
                    case CanMsgError.Bit:
                        return string.Format("bit error...");
                    case CanMsgError.StuffFdBit:
                        return string.Format("fast data bit error...");

                    case CanMsgError.Crc:
                        return string.Format("CRC error...");
                    case CanMsgError.Dlc:
                        return string.Format("Data length error...");
                    case CanMsgError.other:
                        return string.Format("other error...");
                    }
                    break;
            }

            return string.Format("Time: {0,10}  ID: {1,3:X}  DLC: {2,1}", canMessage.TimeStamp, canMessage.Identifier, canMessage.DataLength);
        }
    }
}
