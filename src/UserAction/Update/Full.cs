/*
 * Chains a full device update: the bootloader update runs first, and the software update runs only
 * after it returns true. On failure, an empty message is posted, the progress bar is reset and
 * false is returned. skip_bootloader_mode is passed to both stages.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Threading.Tasks;
namespace UserAction.Update
{
	public class Full
	{
		
		public async static Task<bool> ECU_A(bool skip_bootloader_mode = false)
		{
			if (!await Bootloader.Update_ECU_A(skip_bootloader_mode))
			{
				Gui.Notify.State.AddMessage("");
				Gui.Notify.State.SetProgress(0, 100);
				return false;
			}
			return await Software.Update_ECU_A(skip_bootloader_mode);
		}
		
		public async static Task<bool> ECU_B(bool skip_bootloader_mode = false)
		{
			if (!await Bootloader.Update_ECU_B(skip_bootloader_mode))
			{
				Gui.Notify.State.AddMessage("");
				Gui.Notify.State.SetProgress(0, 100);
				return false;
			}
			return await Software.Update_ECU_B(skip_bootloader_mode);
		}
		
		public async static Task<bool> Tel_Mod(bool skip_bootloader_mode = false)
		{
			if (!await Bootloader.Update_TM(skip_bootloader_mode))
			{
				Gui.Notify.State.AddMessage("");
				Gui.Notify.State.SetProgress(0, 100);
				return false;
			}
			return await Software.Update_TM(skip_bootloader_mode);
		}
	}
}
