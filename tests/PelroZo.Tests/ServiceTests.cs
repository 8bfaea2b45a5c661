using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Remote.Service;
using Xunit;

namespace PelroZo.Tests
{
    public class ServiceTests
    {
        public ServiceTests() { Stands.StartService(); }

        [Fact]
        public void LogIn_dialog_lets_a_known_user_in_and_refuses_others()
        {
            frmMain main = Ui.Main();
            Ui.Click(main, "button_logout");
            LogIn login = Ui.Dialog<LogIn>();
            void Try(string user, string password, params string[] boxes)
            {
                Ui.Clear_Boxes();
                Ui.Type(login, user, password);
                Ui.Click(login, "button_ok");
                Stands.Assert(() => Ui.Boxes.Count == boxes.Length && (boxes.Length > 0 || Ui.Find<LogIn>() == null));
                Assert.Equal(boxes, Ui.Boxes.ToArray());
            }

            Try("", "Service1", "Error: Wrong imput!");
            Try("service", "wrong", "Error: Login fails!");
            Stands.Assert(() => !Security.LogIn.Valid);
            Try("trainee", "Trainee1", "Info: User trainee must be activated!", "Error: Login fails!");
            // Characters that a URL reserves reach the service as they were typed.
            global::Service.Program.Users["users"]["d&b+1"] = new JObject { ["password"] = "P&ss=1 +%", ["activated"] = true, ["language"] = "eng", ["rights"] = JObject.Parse("{ 'frmMain': { '*': 'V' } }") };
            Try("d&b+1", "P&ss=1 +%");
            Ui.Click(main, "button_logout");
            login = Ui.Dialog<LogIn>();
            Try("dealer", "Dealer1");
            Assert.Equal("dealer", Security.LogIn.Current.Name);
            Assert.True(Security.LogIn.Valid);
        }

        [Fact]
        public async System.Threading.Tasks.Task Rights_remove_the_pages_a_user_may_not_see_and_bring_them_back()
        {
            var frm = Ui.Show(() =>
            {
                var pages = new TabControl() { Name = "tabControl_Rights" };
                pages.TabPages.Add(new TabPage() { Name = "tabPage_Update" });
                pages.TabPages.Add(new TabPage() { Name = "tabPage_Accu" });
                var form = new Form() { Name = "frmMain" };
                form.Controls.Add(pages);
                return form;
            });

            foreach (var (user, password, expected) in new[] { ("dealer", "Dealer1", "tabPage_Update"), ("service", "Service1", "tabPage_Update tabPage_Accu") })
            {
                Response rights = await Request.GetUserRights(user, password);
                string shown = null;
                Ui.Do(frm, () =>
                {
                    Security.GuiPolicy.Manager.ClearUserRights();
                    Assert.True(Security.GuiPolicy.Manager.InitUserRights(rights.Content));
                    Security.GuiPolicy.Manager.GetApplyRights(frm);
                    shown = string.Join(" ", ((TabControl)frm.Controls[0]).TabPages.Cast<TabPage>().Select(p => p.Name));
                });
                Assert.Equal(expected, shown);
            }
            Ui.Do(frm, frm.Close);
        }

        [Fact]
        public async System.Threading.Tasks.Task Access_log_entries_of_a_task_reach_the_service_under_one_id()
        {
            Ui.Main();
            Assert.True(await AccessHistory.Log.Add("ZPZES1A29N0000101", AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_A, new AccessHistory.TaskInfo.None(), new AccessHistory.State.Started()));
            Assert.True(await AccessHistory.Log.Add("ZPZES1A29N0000101", AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.ECU_A, new AccessHistory.TaskInfo.None(), new AccessHistory.State.Finished()));

            var entries = Stands.Access_Log().AsEnumerable().Reverse().Take(2).Reverse().ToArray();
            Assert.Equal(new[] { "Started", "Finished" }, entries.Select(e => (string)e["State"]["State"]));
            Assert.All(entries, e => Assert.Equal("ZPZES1A29N0000101", (string)e["SNR"]));
            Assert.Equal(Security.LogIn.Current.Name, (string)entries[0]["User"]);
            Assert.Equal((string)entries[0]["Log_Id"], (string)entries[1]["Log_Id"]);
        }

        [Fact]
        public async System.Threading.Tasks.Task Newest_firmware_of_the_channel_is_downloaded()
        {
            Remote.UpdateChannel.List.Items = new System.Collections.Generic.List<Remote.UpdateChannel.Item>() { new Remote.UpdateChannel.Item() { Name = "release", Folder = "release" } };
            Remote.UpdateChannel.List.SelectedIndex = 0;

            Stream image = await Remote.Files.GetFileStream(Devices.Definitions.DeviceType.Speedometer);

            Assert.EndsWith("/release/Speedometer_V1.2.3.4.hex", Remote.Files.Last_Downloaded);
            Assert.Equal(IntelHexFormat.RecordType.End_Of_File, IntelHexFormat.Parser.Parse(image).Last().Record_Type);
        }

        [Fact]
        public async System.Threading.Tasks.Task VIN_key_is_fetched_for_the_asked_VIN()
        {
            Security.TripleDes.Key key = await Request.GetTripleDesKey("service", "Service1", "ZPZES1A20N0000102");

            Assert.True(key.IsValid());
            Assert.Equal("ZPZES1A20N0000102", key.VIN);
            Assert.Equal(24, key.GetBytes().Length);
            Assert.False(key.New);
        }
    }
}
