using System.Collections.Generic;
using System.Windows.Forms;

namespace PelroZo
{
	/// <summary>
	/// The pages of each tab control as the designer built them, kept by the tab control's name
	/// at the first login, so pages that one user's rights removed come back at the next login.
	/// </summary>
	public static class TabPageCache
	{
		private static readonly Dictionary<string, Dictionary<string, TabPage>> _pages = new Dictionary<string, Dictionary<string, TabPage>>();

		public static void Add(TabControl tab_control)
		{
			if (_pages.ContainsKey(tab_control.Name)) return;

			Dictionary<string, TabPage> pages = new Dictionary<string, TabPage>();
			foreach (TabPage page in tab_control.TabPages)
			{
				pages[page.Name] = page;
			}
			_pages.Add(tab_control.Name, pages);
		}

		public static Dictionary<string, TabPage> Get(string tab_control_name)
		{
			Dictionary<string, TabPage> pages;
			return _pages.TryGetValue(tab_control_name, out pages) ? pages : null;
		}
	}
}
