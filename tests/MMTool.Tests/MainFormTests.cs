using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MMTool.Tests
{
    /// <summary>
    /// Drives MainForm as Program starts it, against a group file of the SCOM stand-in made for each
    /// test, and collects the text of every message box that Function shows.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private const string Server = "test.scom.local";
        /// <summary>
        /// Static, so one value serves the whole run, and two hours ahead so db01 stays in
        /// maintenance; messages are expected in local time.
        /// </summary>
        private static readonly DateTime InMaintenanceUntil = DateTime.UtcNow.AddHours(2);
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Null when the user had no value; Dispose then removes the value instead of restoring it.
        /// </summary>
        private readonly object savedServer;
        private readonly MainForm form = new MainForm();

        public MainFormTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("SCOM_STUB_DIR", dir);
            // db01 has six fields, so it loads in maintenance; the Health Service row shares the
            // name web01, so lookups must match class as well as name; o'brien tests a quote in
            // the name.
            File.WriteAllLines(GroupFile, new[]
            {
                "Windows Computer\tweb01\tweb01",
                "Windows Computer\to'brien\to'brien",
                "Windows Computer\tdb01\tdb01\t" + InMaintenanceUntil.ToString("o") + "\tSecurityIssue\thotfix",
                "Health Service\tweb01\tweb01"
            });
            // The old value is read before it is overwritten, so the form loads the test server.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MMTool"))
            {
                savedServer = key.GetValue("ManagementServer");
                key.SetValue("ManagementServer", Server);
            }
        }

        public void Dispose()
        {
            form.Dispose();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MMTool"))
            {
                // DeleteValue with false does not throw when the value is absent.
                if (savedServer == null)
                    key.DeleteValue("ManagementServer", false);
                else
                    key.SetValue("ManagementServer", savedServer);
            }
            Directory.Delete(dir, true);
        }

        private string GroupFile => Path.Combine(dir, Server + ".txt");

        /// <summary>
        /// Searches nested controls too; Single throws unless exactly one control has the name.
        /// </summary>
        private T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Only Windows Computer rows, so the Health Service web01 row is never returned.
        /// </summary>
        private string[] Line(string name) =>
            File.ReadAllLines(GroupFile).Select(l => l.Split('\t')).First(f => f[0] == "Windows Computer" && f[1] == name);

        private static string SavedServer()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\MMTool"))
                return (string)key.GetValue("ManagementServer");
        }

        /// <summary>Runs the action while a timer closes each modal message box and keeps its text.</summary>
        private static List<string> Messages(Action action)
        {
            var shown = new List<string>();
            // A Windows Forms timer ticks on the UI thread even while a modal box runs its own
            // loop, so each tick reads and closes open boxes and action can return.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies first, because closing a box changes OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        private List<string> Open() => Messages(form.Show);

        private List<string> Click(string button, string computer)
        {
            Find<TextBox>("textBoxComputer").Text = computer;
            return Messages(Find<Button>(button).PerformClick);
        }

        [Fact]
        public void LoadShowsSavedManagementServer()
        {
            Assert.Empty(Open());
            Assert.Equal(Server, Find<TextBox>("textBoxManagementServer").Text);
        }

        [Fact]
        public void FirstLoadSavesAndShowsPlaceholder()
        {
            // Without a value, loading saves the placeholder, shows it and reports it once.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MMTool").DeleteValue("ManagementServer");
            Assert.Equal(new[] { "Management server set to: Set SCOM Management Server" }, Open());
            Assert.Equal("Set SCOM Management Server", Find<TextBox>("textBoxManagementServer").Text);
            Assert.Equal("Set SCOM Management Server", SavedServer());
        }

        [Fact]
        public void SetButtonSavesManagementServer()
        {
            Open();
            Find<TextBox>("textBoxManagementServer").Text = "other.scom.local";
            Assert.Equal(new[] { "Management server set to: other.scom.local" }, Messages(Find<Button>("buttonSetManagementServer").PerformClick));
            Assert.Equal("other.scom.local", SavedServer());
        }

        [Fact]
        public void StartSchedulesWindowWithCategoryAndDescription()
        {
            Open();
            // The message shows 31, but the end time below is about now plus 30.6 minutes, so only
            // the text is rounded.
            Find<NumericUpDown>("numericUpDownMinutes").Value = 30.6m;
            Find<ComboBox>("comboBoxCategory").Text = "UnplannedHardwareMaintenance";
            Find<TextBox>("textBoxDescription").Text = "patching";
            Assert.Equal(new[] { "Creating a maintenance window for computer web01", "web01 set in maintenance mode for 31 minutes." },
                Click("buttonStart", "web01"));
            string[] window = Line("web01");
            DateTime end = DateTime.Parse(window[3], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            // end was set before this UtcNow, so the gap is normally just below zero; ten seconds
            // of slack allow for a slow click.
            Assert.InRange((end - DateTime.UtcNow.AddMinutes(30.6)).TotalSeconds, -10, 1);
            Assert.Equal(new[] { "UnplannedHardwareMaintenance", "patching" }, window.Skip(4));
        }

        [Fact]
        public void StartFallsBackToPlannedOtherAndKeepsExistingWindow()
        {
            Open();
            // -1 leaves the category text empty, which must give PlannedOther.
            Find<ComboBox>("comboBoxCategory").SelectedIndex = -1;
            Click("buttonStart", "o'brien");
            Assert.Equal("PlannedOther", Line("o'brien")[4]);
            // db01 is already in maintenance, so a second Start must report its end and leave the
            // file unchanged.
            string before = File.ReadAllText(GroupFile);
            Assert.Equal("db01 already in maintenance mode until " + InMaintenanceUntil.ToLocalTime(), Click("buttonStart", "db01").Last());
            Assert.Equal(before, File.ReadAllText(GroupFile));
        }

        [Fact]
        public void StopEndsWindowOnce()
        {
            Open();
            Assert.Equal(new[] { "Stopping maintenance mode for computer db01", "db01 set out of maintenance mode." }, Click("buttonStop", "db01"));
            // Stop moves the end to now or earlier, so the second Stop finds no active window.
            Assert.True(DateTime.Parse(Line("db01")[3], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) <= DateTime.UtcNow);
            Assert.Equal("db01 not in maintenance mode.", Click("buttonStop", "db01").Last());
        }

        [Fact]
        public void StatusReportsWindowAndChangesNothing()
        {
            Open();
            string before = File.ReadAllText(GroupFile);
            Assert.Equal(new[] { "Trying to get maintenance mode window for server db01", "db01 already in maintenance mode until " + InMaintenanceUntil.ToLocalTime() },
                Click("buttonStatus", "db01"));
            Assert.Equal("Server web01 is not in maintenance mode.", Click("buttonStatus", "web01").Last());
            Assert.Equal(before, File.ReadAllText(GroupFile));
        }

        [Fact]
        public void NoMatchAsksToCheckSelectionEvenAfterAnEarlierResult()
        {
            Open();
            // Empty computer names match no row; each button must report that, not the earlier
            // result.
            Click("buttonStatus", "web01");
            Assert.Equal("Maintenance mode could not be set. Please check your class or computer selection.", Click("buttonStart", "").Last());
            Assert.Equal("Maintenance mode could not be stopped. Please check your class or computer selection.", Click("buttonStop", "").Last());
            Assert.Equal("Could not get maintenance mode. Please check your class or computer selection.", Click("buttonStatus", "").Last());
        }

        [Fact]
        public void UnreachableServerShowsExceptionMessage()
        {
            Open();
            Find<TextBox>("textBoxManagementServer").Text = "missing.scom.local";
            // No file for this server exists, so the group constructor throws and its message is
            // the only box.
            Assert.Equal(new[] { "The management server missing.scom.local can't be reached." }, Click("buttonStart", "web01"));
        }
    }
}
