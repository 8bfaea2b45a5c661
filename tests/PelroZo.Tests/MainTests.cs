using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PelroZo.Tests
{
    public class MainTests
    {
        static string Tabs(frmMain main)
        {
            string tabs = null;
            Ui.Do(main, () => tabs = string.Join(" ", ((TabControl)Ui.Field(main, "tabControl_Devices")).TabPages.Cast<TabPage>().Select(p => p.Name)));
            return tabs;
        }

        [Fact]
        public void Start_logs_in_and_shows_the_tabs_the_users_rights_allow()
        {
            frmMain main = Ui.Main("service", "Service1");
            Assert.Contains("tabPage_Accu", Tabs(main));
            Assert.Contains("tabPage_Engine", Tabs(main));

            main = Ui.Main("dealer", "Dealer1");
            Assert.DoesNotContain("tabPage_Accu", Tabs(main));
            Assert.Contains("tabPage_Update", Tabs(main));
        }
    }
}
