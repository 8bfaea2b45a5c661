/*
 * Brings the bootloader of ECU_A, ECU_B or the telemetry module (Tel_Mod/TM) up to date before
 * software is flashed. Each Update_* method runs the device entry step and reads the bootloader
 * version under a 3-second timeout. If that version shows the updater is already running, it
 * flashes the bootloader file directly. Otherwise it compares the version with the newest server
 * file and, when needed, first flashes and starts the updater and then flashes the bootloader. The
 * Upload_File_* methods parse an Intel HEX stream into a shared IntelHexFormat.Records list, log
 * the attempt in AccessHistory and flash it. Flashing reads Common's per-device token source, so
 * replacing that source after the version query matters.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Threading.Tasks;
namespace UserAction.Update
{
	public static class Bootloader
	{
		/// <summary>
		/// Holds the bootloader version string read from ECU_A; it is passed by value to
		/// Check_Latest_ECU_A.
		/// </summary>
		private struct ECU_A_Info
		{
			public string version;
		}

		private struct ECU_B_Info
		{
			public string version;
		}

		/// <summary>
		/// Update_ECU_A sets this to true on the direct-flash path and to the result of
		/// Check_Latest_ECU_A otherwise; no other method in this class writes it.
		/// </summary>
		private static bool _bl_Updated_ECU_A;
		/// <summary>
		/// Returns true when the bootloader was flashed and started, and also when it is already
		/// current, so Full.ECU_A goes on to the software update; a failed upload returns false.
		/// Pass skip_bootloader_mode = true only when the device has already been through the entry
		/// step.
		/// </summary>
		public async static Task<bool> Update_ECU_A(bool skip_bootloader_mode = false)
		{
			if (!skip_bootloader_mode)
			{
				// A false result from the entry step ends the update before any version query or
				// flash.
				if (!await Common.Device_Entry(true))
				{
					return false;
				}
			}

			Gui.Notify.State.AddMessage(Localization.Manager.GetText("Check_Version_ECU_A"));
			// The 3000 ms source bounds only the version query. Update_Bootloader_ECU_A later
			// flashes with Common.ECU_A_TokenSource.Token, so the untimed source created right
			// after must stay in place, or a long flash would be cancelled after three seconds.
			Common.ECU_A_TokenSource = new System.Threading.CancellationTokenSource(3000);
			var buf_version = await Devices.Common.ECU_A.Bootloader_Version(Common.ECU_A_TokenSource.Token);
			ECU_A_Info Version;
			Version.version = buf_version;
			Common.ECU_A_TokenSource = new System.Threading.CancellationTokenSource();
			
			// A version that Bootloader_Updater.IsActive accepts, such as "1U2.0", means the
			// updater is already running. In that case only the bootloader file is fetched and
			// flashed, and the updater stage is skipped.
			if (Bootloader_Updater.IsActive(Version.version))
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_ECU_A_is_0"), Version.version));
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("The_Bootloader_will_be_upgedated"));
				await Task.Delay(500);
				_bl_Updated_ECU_A = true;
				
				// Falls der "Updater" vorhanden ist, wird ein direktes Flashen des Bootloaders probiert.
				
				string update_file_update_BL = Localization.Manager.GetText("ECU_A_Bootloader_file");
				// // Get the FileStream
				var stream_update_BL = await Remote.Files.GetFileStream_BL(Devices.Definitions.DeviceType.ECU_A);
				// Upload_File_ECU_A reports its own load and logging errors; this branch adds the
				// bootloader-level message.
				if (await Upload_File_ECU_A(update_file_update_BL, stream_update_BL))
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader"));
					await Task.Delay(500);
					// Go is issued only after a successful flash, and then the progress bar is
					// reset to 0 of 100.
					Devices.Common.ECU_A.Go(); // >> start Software
					Gui.Notify.State.SetProgress(0, 100);
					return true;
				}
				else
				{
					Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_bootloader_file"));
					return false;
				}
			}
			else
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Version_ECU_A_0"), Version.version));
				await Task.Delay(500);

				// An empty version from the device counts as outdated, so both stages run. If the
				// server lookup yields no file name or throws, the check returns false and the
				// method ends with true at the bottom.
				_bl_Updated_ECU_A = Check_Latest_ECU_A(Version);
				if (_bl_Updated_ECU_A)
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Bootloader_will_be_updated"));
					await Task.Delay(500);
					bool updater_ready = Bootloader_Updater.IsActive(Version.version);

					// When the updater is not yet running, its image is fetched and flashed first,
					// and updater_ready then holds that upload result.
					if (!updater_ready)
					{
						// // Start the Bootloader Updater
						string update_file_update_BL = Localization.Manager.GetText("ECU_A_Bootloader_Updater_file");
						// // Get the FileStream
						var stream_update_BL = await Remote.Files.GetFileStream_BL_Updater(Devices.Definitions.DeviceType.ECU_A);
						updater_ready = await Upload_File_ECU_A(update_file_update_BL, stream_update_BL);
					}

					if (updater_ready)
					{
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader_Updater"));
						await Task.Delay(500);
						// The updater is started before the second stage, which flashes the
						// bootloader file through the same Upload_File_ECU_A path.
						Devices.Common.ECU_A.Go(); // >> start Bootloader Updater
						Gui.Notify.State.SetProgress(0, 100);
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_bootloader_updater_file"));
						return false;
					}

					string update_file_BL = Localization.Manager.GetText("ECU_A_Bootloader_file");
					// // Get the FileStream
					var stream_BL = await Remote.Files.GetFileStream_BL(Devices.Definitions.DeviceType.ECU_A);
					if (await Upload_File_ECU_A(update_file_BL, stream_BL))
					{
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader"));
						await Task.Delay(500);
						Devices.Common.ECU_A.Go(); // >> start Software
						Gui.Notify.State.SetProgress(0, 100);
						return true;
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_bootloader_file"));
						return false;
					}
				}
				// Reached when Check_Latest_ECU_A returned false: nothing is flashed and the call
				// still counts as success.
				return true;
			}
		}

		/// <summary>
		/// Flashes one Intel HEX image to ECU_A in a fixed order: parse the stream into
		/// IntelHexFormat.Records.ECU_A_BL_Update, log Started, clear the CAN FIFO, flash via
		/// Update_Bootloader_ECU_A, then log Successful or Error. A null stream or an exception
		/// while loading returns false before any log entry. A stream that parses to nothing still
		/// logs Started and then Error("Invalid file.").
		/// </summary>
		public async static Task<bool> Upload_File_ECU_A(string update_file_name, System.IO.Stream stream)
		{
			// The bootloader's own file: the application's (AccessHistory.Catche) is logged by its flash.
			string bootloader_file = null;
			try
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Download_of_0"), update_file_name));
				await Task.Delay(500);
				if ((stream != null))
				{
					// Clearing the shared list first means a failed parse leaves it null instead
					// of holding the previous image, so the check after logging rejects it.
					IntelHexFormat.Records.ECU_A_BL_Update = null;
					// A false result does not return here; control falls through to logging, and
					// bootloader_file stays null in every log entry.
					if ((Load_File_Stream_ECU_A(stream)))
					{
						// Last_Downloaded is read right after parsing and becomes the file name in
						// each AccessHistory entry for this upload.
						bootloader_file = Remote.Files.Last_Downloaded;
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("_0_loaded"), update_file_name));
						await Task.Delay(500);
					}
				}
				else
				{
					Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("_0_could_not_be_loaded"), update_file_name));
					return false;
				}
			} catch (Exception ex) {
				Gui.Notify.State.AddErrMessage(ex.Message);
				return false;
			}

			Gui.Notify.State.SetProgress(0, 100);
			// Logging the Started entry is a precondition: if logging returns false, nothing is
			// sent to the device.
			if (await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_A, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Started()))
			{
				// The CAN channel's FIFO is emptied after logging and before the flash begins.
				Devices.Common.CAN_Channel.Clear_FIFO();
				if ((IntelHexFormat.Records.ECU_A_BL_Update != null) && IntelHexFormat.Records.ECU_A_BL_Update.Count > 0)
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Start_upload_0"), update_file_name));
					await Task.Delay(500);
					if (await Update_Bootloader_ECU_A())
					{
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_A, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Successful());
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("_0_successfully_uploaded"), update_file_name));
						await Task.Delay(500);
						return true;
					}
					else
					{
						// No user message is posted here, because Update_Bootloader_ECU_A has
						// already posted one.
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_A, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Error());
						return false;
					}
				}
				else
				{
					await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_A, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Error("Invalid file."));
					Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Please_select_a_valid_0_first"), update_file_name));
					return false;
				}
			}
			else
			{
				Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
				return false;
			}
		}

		/// <summary>
		/// Parses the stream into ECU_A_BL_Update and returns true only for a non-null, non-empty
		/// record list. A parser exception is posted and gives false, and an empty list stays
		/// stored in the shared field.
		/// </summary>
		private static bool Load_File_Stream_ECU_A(System.IO.Stream stream)
		{
			if (stream != null)
			{
				try
				{
					IntelHexFormat.Records.ECU_A_BL_Update = IntelHexFormat.Parser.Parse(stream);
					if (IntelHexFormat.Records.ECU_A_BL_Update != null)
					{
						if (IntelHexFormat.Records.ECU_A_BL_Update.Count > 0)
						{
							return true;
						}
					}
				}
				catch (Exception ex)
				{
					Gui.Notify.State.AddErrMessage(ex.Message);
				}
			}
			return false;
		}

		/// <summary>
		/// Follows the same flow and result rules as Update_ECU_A, for ECU_B, with
		/// Update_ECU_B_BL_Version_released as the version check. Here the bootloader stage is
		/// nested inside the updater_ready branch, and no flag is recorded.
		/// </summary>
		public async static Task<bool> Update_ECU_B(bool skip_bootloader_mode = false)
		{
			if (!skip_bootloader_mode)
			{
				if (!await Common.Device_Entry(true))
				{
					return false;
				}
			}
			
			Gui.Notify.State.AddMessage(Localization.Manager.GetText("Check_Version_ECU_B"));
			// Bounds the version query. Update_Bootloader_ECU_B later flashes with the untimed
			// source that replaces this one.
			Common.ECU_B_TokenSource = new System.Threading.CancellationTokenSource(3000);
			var buf_version = await Devices.Common.ECU_B.Bootloader_Version(Common.ECU_B_TokenSource.Token);
			ECU_B_Info Version;
			Version.version = buf_version;
			Common.ECU_B_TokenSource = new System.Threading.CancellationTokenSource();
			
			// The updater is already running, so the bootloader file is flashed directly.
			if (Bootloader_Updater.IsActive(Version.version))
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_ECU_B_is_0"), Version.version));
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("The_Bootloader_will_be_upgedated"));
				await Task.Delay(500);
				
				// Falls der "Updater" vorhanden ist, wird ein direktes Flashen des Bootloaders probiert.
				
				string update_file_update_BL = Localization.Manager.GetText("ECU_B_Bootloader_file");
				// // Get the FileStream
				var stream_update_BL = await Remote.Files.GetFileStream_BL(Devices.Definitions.DeviceType.ECU_B);
				if (await Upload_File_ECU_B(update_file_update_BL, stream_update_BL))
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader"));
					await Task.Delay(500);
					Devices.Common.ECU_B.Go(); // >> start Software
					Gui.Notify.State.SetProgress(0, 100);
					return true;
				}
				else
				{
					Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_bootloader_file"));
					return false;
				}
			}
			else
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Version_ECU_B_0"), Version.version));
				await Task.Delay(500);

				// True for an empty device version or a newer server file; false otherwise,
				// including after a lookup error.
				if (Update_ECU_B_BL_Version_released(Version))
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Bootloader_will_be_updated"));
					await Task.Delay(500);
					bool updater_ready = Bootloader_Updater.IsActive(Version.version);

					if (!updater_ready)
					{
						// // Start the Bootloader Updater
						string update_file_update_BL = Localization.Manager.GetText("ECU_B_Bootloader_Updater_file");
						// // Get the FileStream
						var stream_update_BL = await Remote.Files.GetFileStream_BL_Updater(Devices.Definitions.DeviceType.ECU_B);
						updater_ready = await Upload_File_ECU_B(update_file_update_BL, stream_update_BL);
					}
					if (updater_ready)
					{
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader_Updater"));
						await Task.Delay(500);
						Devices.Common.ECU_B.Go(); // >> start Bootloader Updater
						Gui.Notify.State.SetProgress(0, 100);

						// Second stage, run only after the updater was flashed or found running
						// and then started.
						string update_file_update_BL = Localization.Manager.GetText("ECU_B_Bootloader_file");
						// // Get the FileStream
						var stream_update_BL = await Remote.Files.GetFileStream_BL(Devices.Definitions.DeviceType.ECU_B);
						if (await Upload_File_ECU_B(update_file_update_BL, stream_update_BL))
						{
							Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader"));
							await Task.Delay(500);
							Devices.Common.ECU_B.Go(); // >> start Software
							Gui.Notify.State.SetProgress(0, 100);
							return true;
						}
						else
						{
							Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_bootloader_file"));
							return false;
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_bootloader_updater_file"));
						return false;
					}
				}
				// The bootloader is current: nothing is flashed and success is reported.
				return true;
			}
		}

		/// <summary>
		/// ECU_B counterpart of Upload_File_ECU_A, with the same order and outcomes; it stores its
		/// records in IntelHexFormat.Records.ECU_B_BL_Update and flashes through
		/// Update_Bootloader_ECU_B.
		/// </summary>
		public async static Task<bool> Upload_File_ECU_B(string update_file_name, System.IO.Stream stream)
		{
			// The bootloader's own file: the application's (AccessHistory.Catche) is logged by its flash.
			string bootloader_file = null;
			try
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Download_of_0"), update_file_name));
				await Task.Delay(500);
				if ((stream != null))
				{
					// Reset so that a failed parse is caught by the null check after logging.
					IntelHexFormat.Records.ECU_B_BL_Update = null;
					if ((Load_File_Stream_ECU_B(stream)))
					{
						bootloader_file = Remote.Files.Last_Downloaded;
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("_0_loaded"), update_file_name));
						await Task.Delay(500);
					}
				}
				else
				{
					Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("_0_could_not_be_loaded"), update_file_name));
					return false;
				}
			} catch (Exception ex) {
				Gui.Notify.State.AddErrMessage(ex.Message);
				return false;
			}

			Gui.Notify.State.SetProgress(0, 100);
			if (await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_B, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Started()))
			{
				Devices.Common.CAN_Channel.Clear_FIFO();
				if ((IntelHexFormat.Records.ECU_B_BL_Update != null) && IntelHexFormat.Records.ECU_B_BL_Update.Count > 0)
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Start_upload_0"), update_file_name));
					await Task.Delay(500);
					if (await Update_Bootloader_ECU_B())
					{
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_B, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Successful());
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("_0_successfully_uploaded"), update_file_name));
						await Task.Delay(500);
						return true;
					}
					else
					{
						// Update_Bootloader_ECU_B has already posted the error message.
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_B, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Error());
						return false;
					}
				}
				else
				{
					await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_B, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Error("Invalid file."));
					Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Please_select_a_valid_0_first"), update_file_name));
					return false;
				}
			}
			else
			{
				Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
				return false;
			}
		}

		/// <summary>
		/// Same as Load_File_Stream_ECU_A, but it writes ECU_B_BL_Update.
		/// </summary>
		private static bool Load_File_Stream_ECU_B(System.IO.Stream stream)
		{
			if (stream != null)
			{
				try
				{
					IntelHexFormat.Records.ECU_B_BL_Update = IntelHexFormat.Parser.Parse(stream);
					if (IntelHexFormat.Records.ECU_B_BL_Update != null)
					{
						if (IntelHexFormat.Records.ECU_B_BL_Update.Count > 0)
						{
							return true;
						}
					}
				}
				catch (Exception ex)
				{
					Gui.Notify.State.AddErrMessage(ex.Message);
				}
			}
			return false;
		}

		/// <summary>
		/// Holds the telemetry module's bootloader version for Update_Tel_Mod_BL_Version_released.
		/// </summary>
		private struct Tel_Mod_Info
		{
			public string version;
		}

		/// <summary>
		/// Telemetry module variant of the same update flow, and a failed entry step posts its own
		/// error here. When the version check asks for an update, the updater image is uploaded
		/// without checking IsActive again, then started, and then the bootloader file is flashed.
		/// Any failed upload returns false.
		/// </summary>
		public async static Task<bool> Update_TM(bool skip_bootloader_mode = false)
		{
			if (!skip_bootloader_mode)
			{
				// Entry for the telemetry module passes true for all six arguments, unlike the
				// single argument used for ECU_A and ECU_B.
				if (!await Common.Device_Entry(true, true, true, true, true, true))
				{
					Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Telemetrie_Module_can_not_change_to_the_bootloader_mode"));
					return false;
				}
			}
			
			Gui.Notify.State.AddMessage(Localization.Manager.GetText("Check_Version_Telemetrie_Module"));
			// Upload_File_Tel_Mod flashes with the untimed source that replaces this one.
			Common.Tel_Mod_TokenSource = new System.Threading.CancellationTokenSource(3000);
			var buf_version = await Devices.Common.Tel_Mod.Bootloader_Version(Common.Tel_Mod_TokenSource.Token);
			Tel_Mod_Info Version;
			Version.version = buf_version;
			Common.Tel_Mod_TokenSource = new System.Threading.CancellationTokenSource();
			
			if (Bootloader_Updater.IsActive(Version.version))
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_Telemetrie_Module_is_0"), Version.version));
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("The_Bootloader_will_be_upgedated"));
				await Task.Delay(500);
				
				// Falls der "Updater" vorhanden ist, wird ein direktes Flashen des Bootloaders probiert.
				
				string update_file_update_BL = Localization.Manager.GetText("Telemetrie_Module_Bootloader_File");
				// // Get the FileStream
				var stream_update_BL = await Remote.Files.GetFileStream_BL(Devices.Definitions.DeviceType.TM);
				if (await Upload_File_Tel_Mod(update_file_update_BL, stream_update_BL))
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader"));
					await Task.Delay(500);
					Devices.Common.Tel_Mod.Go(); // >> start Software
					Gui.Notify.State.SetProgress(0, 100);
					return true;
				}
				else
				{
					Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_bootloader_file"));
					return false;
				}
			}
			else
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Version_Telemetrie_Module_0"), Version.version));
				await Task.Delay(500);

				// An empty device version or a newer server file triggers the two-stage update.
				if (Update_Tel_Mod_BL_Version_released(Version))
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Bootloader_will_be_updated"));
					await Task.Delay(500);
					
					// // Start the Bootloader Updater
					string update_file_update_BL = Localization.Manager.GetText("Telemetrie_Module_Bootloader_Updater_File");
					// // Get the FileStream
					var stream_update_BL = await Remote.Files.GetFileStream_BL_Updater(Devices.Definitions.DeviceType.TM);
					if (await Upload_File_Tel_Mod(update_file_update_BL, stream_update_BL))
					{
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader_Updater"));
						await Task.Delay(500);
						Devices.Common.Tel_Mod.Go(); // >> start Bootloader Updater
						Gui.Notify.State.SetProgress(0, 100);
						
						// Second stage: the bootloader file is fetched again after the updater was
						// started.
						string update_file_update_BL1 = Localization.Manager.GetText("Telemetrie_Module_Bootloader_File");
						// // Get the FileStream
						var stream_update_BL1 = await Remote.Files.GetFileStream_BL(Devices.Definitions.DeviceType.TM);
						if (await Upload_File_Tel_Mod(update_file_update_BL1, stream_update_BL1))
						{
							Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader"));
							await Task.Delay(500);
							Devices.Common.Tel_Mod.Go(); // >> start Software
							Gui.Notify.State.SetProgress(0, 100);
							return true;
						}
						else
						{
							Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_bootloader_file"));
							return false;
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_bootloader_updater_file"));
						return false;
					}
				}

				// No update is needed; success lets Full.Tel_Mod continue with the software.
				return true;
			}
		}

		/// <summary>
		/// Upload path for the telemetry module, in the same order as Upload_File_ECU_A: parse, log
		/// Started, clear the CAN FIFO, flash, log the result. It calls Common.Update_Device
		/// itself, and on a flash failure it logs Error without posting a user message.
		/// </summary>
		public async static Task<bool> Upload_File_Tel_Mod(string update_file_name, System.IO.Stream stream)
		{
			// The bootloader's own file: the application's (AccessHistory.Catche) is logged by its flash.
			string bootloader_file = null;
			try
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Download_of_0"), update_file_name));
				await Task.Delay(500);
				if ((stream != null))
				{
					IntelHexFormat.Records.Tel_Mod_BL_Update = null;
					if ((Load_File_Stream_Tel_Mod(stream)))
					{
						bootloader_file = Remote.Files.Last_Downloaded;
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("_0_loaded"), update_file_name));
						await Task.Delay(500);
					}
				}
				else
				{
					Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("_0_could_not_be_loaded"), update_file_name));
					return false;
				}
			} catch (Exception ex) {
				Gui.Notify.State.AddErrMessage(ex.Message);
				return false;
			}

			Gui.Notify.State.SetProgress(0, 100);
			if (await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.TM, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Started()))
			{
				Devices.Common.CAN_Channel.Clear_FIFO();
				if ((IntelHexFormat.Records.Tel_Mod_BL_Update != null) && IntelHexFormat.Records.Tel_Mod_BL_Update.Count > 0)
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Start_upload_0"), update_file_name));
					await Task.Delay(500);
					// The records are flashed as reordered by Records.Reorder, while the erase
					// sectors come from the list as parsed; the token is from the untimed source
					// set in Update_TM.
					if (await Common.Update_Device(IntelHexFormat.Records.Reorder(IntelHexFormat.Records.Tel_Mod_BL_Update), Devices.Common.Tel_Mod, Common.Get_Erase_Sectors_ECU(IntelHexFormat.Records.Tel_Mod_BL_Update), Common.Tel_Mod_TokenSource.Token))
					{
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.TM, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Successful());
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("_0_successfully_loaded"), update_file_name));
						await Task.Delay(500);
						return true;
					}
					else
					{
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.TM, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Error());
						return false;
					}
				}
				else
				{
					await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.TM, new AccessHistory.TaskInfo.File() { Filename = bootloader_file }, new AccessHistory.State.Error("Invalid file."));
					Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Please_select_a_valid_0_first"), update_file_name));
					return false;
				}
			}
			else
			{
				Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
				return false;
			}
		}

		/// <summary>
		/// Stores the parse result in Tel_Mod_BL_Update and returns true only for a non-empty list;
		/// exceptions are posted and give false.
		/// </summary>
		private static bool Load_File_Stream_Tel_Mod(System.IO.Stream stream)
		{
			if (stream != null)
			{
				try
				{
					IntelHexFormat.Records.Tel_Mod_BL_Update = IntelHexFormat.Parser.Parse(stream);
					if (IntelHexFormat.Records.Tel_Mod_BL_Update != null)
					{
						if (IntelHexFormat.Records.Tel_Mod_BL_Update.Count > 0)
						{
							return true;
						}
					}
				}
				catch (Exception ex)
				{
					Gui.Notify.State.AddErrMessage(ex.Message);
				}
			}
			return false;
		}

		/// <summary>
		/// Decides whether ECU_A's bootloader needs an update, and an empty device version returns
		/// true at once. Otherwise the newest server file name with prefix "ECU_A_BL_V" is parsed
		/// into a FileVersion and compared with the device version. The result is true when
		/// LatestObj returns the file's version, and an empty file name or any exception returns
		/// false.
		/// </summary>
		private static bool Check_Latest_ECU_A(ECU_A_Info b)
		{
			bool ret = false;

			try
			{
				if (b.version == string.Empty)
				{
					ret = true;
				}
				else
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Check_the_BL_version_on_the_server"));
					string FilenameUpdateECU_A = Remote.Files.GetLatestFilename("ECU_A_BL_V", true);// >> Get the Filename of the update file
					if (FilenameUpdateECU_A != string.Empty)
					{
						Utility.FileVersion fileVersion = new Utility.FileVersion(FilenameUpdateECU_A);
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_File_Version_ECU_A_0"), fileVersion.Version.ToString()));
						// Blocks the calling thread for 500 ms, since this method is synchronous.
						Task.Delay(500).Wait();
						BootloaderVersion bootloaderVersion = new BootloaderVersion(b.version);
						// The comparison result is taken from the type of the object LatestObj
						// returns, not from a number.
						if (bootloaderVersion.LatestObj(fileVersion).GetType() == typeof(Utility.FileVersion))
						{
							// >> Bootloader should be updated
							ret = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Gui.Notify.State.AddErrMessage(ex.Message);
			}

			return ret;
		}

		/// <summary>
		/// Flashes ECU_A_BL_Update with the records reordered, erase sectors taken from the
		/// unreordered list, and Common.ECU_A_TokenSource.Token. A failure posts an error, and in
		/// both cases the progress bar is reset.
		/// </summary>
		internal async static Task<bool> Update_Bootloader_ECU_A()
		{
			if (await Common.Update_Device(IntelHexFormat.Records.Reorder(IntelHexFormat.Records.ECU_A_BL_Update), Devices.Common.ECU_A, Common.Get_Erase_Sectors_ECU(IntelHexFormat.Records.ECU_A_BL_Update), Common.ECU_A_TokenSource.Token))
			{
				Gui.Notify.State.SetProgress(0, 100);
				Gui.Notify.State.AddMessage(string.Empty);
				return true;
			}
			else
			{
				Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_file"));
				Gui.Notify.State.SetProgress(0, 100);
				return false;
			}
		}

		/// <summary>
		/// ECU_B version check with the same rules as Check_Latest_ECU_A, using the server prefix
		/// "ECU_B_BL_V".
		/// </summary>
		private static bool Update_ECU_B_BL_Version_released(ECU_B_Info b)
		{
			bool ret = false;

			try
			{
				if (b.version == string.Empty)
				{
					ret = true;
				}
				else
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Check_the_BL_version_on_the_server"));
					string FilenameUpdateECU_B = Remote.Files.GetLatestFilename("ECU_B_BL_V", true);// >> Get the Filename of the update file
					if (FilenameUpdateECU_B != string.Empty)
					{
						Utility.FileVersion fileVersion = new Utility.FileVersion(FilenameUpdateECU_B);
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_File_Version_ECU_B_0"), fileVersion.Version.ToString()));
						Task.Delay(500).Wait();
						BootloaderVersion bootloaderVersion = new BootloaderVersion(b.version);
						if (bootloaderVersion.LatestObj(fileVersion).GetType() == typeof(Utility.FileVersion))
						{
							// >> Bootloader should be updated
							ret = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Gui.Notify.State.AddErrMessage(ex.Message);
			}

			return ret;
		}

		/// <summary>
		/// Telemetry module version check with the same rules, using the prefix "TM_BL_V".
		/// </summary>
		private static bool Update_Tel_Mod_BL_Version_released(Tel_Mod_Info b)
		{
			bool ret = false;

			try
			{
				if (b.version == string.Empty)
				{
					ret = true;
				}
				else
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Check_the_bootloader_version_on_the_server"));
					string FilenameUpdateTM = Remote.Files.GetLatestFilename("TM_BL_V", true);// >> Get the Filename of the update file
					if (FilenameUpdateTM != string.Empty)
					{
						Utility.FileVersion fileVersion = new Utility.FileVersion(FilenameUpdateTM);
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_File_Version_of_Telemetrie_Module_0"), fileVersion.Version.ToString()));
						Task.Delay(500).Wait();
						BootloaderVersion bootloaderVersion = new BootloaderVersion(b.version);
						if (bootloaderVersion.LatestObj(fileVersion).GetType() == typeof(Utility.FileVersion))
						{
							// >> Bootloader should be updated
							ret = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Gui.Notify.State.AddErrMessage(ex.Message);
			}

			return ret;
		}

		/// <summary>
		/// ECU_B flash with the same steps as Update_Bootloader_ECU_A, using ECU_B_BL_Update and
		/// Common.ECU_B_TokenSource.
		/// </summary>
		internal async static Task<bool> Update_Bootloader_ECU_B()
		{
			if (await Common.Update_Device(IntelHexFormat.Records.Reorder(IntelHexFormat.Records.ECU_B_BL_Update), Devices.Common.ECU_B, Common.Get_Erase_Sectors_ECU(IntelHexFormat.Records.ECU_B_BL_Update), Common.ECU_B_TokenSource.Token))
			{
				Gui.Notify.State.SetProgress(0, 100);
				Gui.Notify.State.AddMessage(string.Empty);
				return true;
			}
			else
			{
				Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_file"));
				Gui.Notify.State.SetProgress(0, 100);
				return false;
			}
		}
	}
}
