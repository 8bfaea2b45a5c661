/*
 * Treats a version as the running updater when it splits at 'U' into exactly two parts and the
 * second parses as System.Version, for example "1U2.0"; parse errors are posted and give false.
 */
using System.Windows.Forms;

namespace UserAction.Update
{
	public static class Bootloader_Updater
	{
		public static bool IsActive(string version)
		{
			if (version != string.Empty)
			{
				string[] vers = version.Split(new char[1] { 'U' });
				if (vers.Length == 2)
				{
					try
					{
						var ver = new System.Version(vers[1]);
						return true;
					}
					catch (System.Exception ex)
					{
						Gui.Notify.State.AddErrMessage(ex.Message);
					}
				}
			}
			return false;
		}
	}
}
