/*
 * Drives MacroForm as the program shows it, under a display, with its real Config folder beside
 * the test executable. The replay tests point the user32 stand-in at a windows file and a key log
 * of their own. The form is never closed, since closing it exits the process.
 */
using AT_RO_Helper.Forms;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AT_RO_Helper.Tests
{
    public class MacroFormTests
    {
        private static readonly string ConfigPath = Path.Combine(Application.StartupPath, "Config");
        private static readonly string KeyLog = Path.Combine(Application.StartupPath, "keys.log");

        // Replaces the Config folder with one holding the given files, or removes it for null.
        private static void SetConfig(params (string Name, string Text)[] files)
        {
            if (Directory.Exists(ConfigPath))
            {
                Directory.Delete(ConfigPath, true);
            }
            if (files != null)
            {
                Directory.CreateDirectory(ConfigPath);
                foreach (var file in files)
                {
                    File.WriteAllText(Path.Combine(ConfigPath, file.Name), file.Text);
                }
            }
        }

        private static MacroForm ShowForm()
        {
            MacroForm form = new MacroForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static T Get<T>(Form form) where T : Control
        {
            return form.Controls.OfType<T>().Single();
        }

        // Runs the form's messages until the condition holds or the time is up.
        private static bool PumpUntil(Func<bool> condition, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        private static Thread Worker(MacroForm form)
        {
            return (Thread)typeof(MacroForm).GetField("workerThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string[] Keys()
        {
            return File.Exists(KeyLog) ? File.ReadAllLines(KeyLog) : new string[0];
        }

        [Fact]
        public void Start_OpensTheTitledWindowWithItsControls()
        {
            SetConfig(null);
            MacroForm form = ShowForm();

            Assert.Equal("AT Macro - 1.0.0", form.Text);
            Assert.NotNull(form.Icon);
            Assert.True(Get<ComboBox>(form).Visible);
            Assert.Equal("Start Now", Get<Button>(form).Text);
            Assert.True(Get<Label>(form).Visible);
            Assert.True(Get<DataGridView>(form).Visible);
            form.Hide();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FirstStart_WritesAndLoadsTheDefaultFile(bool emptyFolderExists)
        {
            SetConfig(emptyFolderExists ? new (string, string)[0] : null);
            MacroForm form = ShowForm();

            Assert.True(File.Exists(Path.Combine(ConfigPath, "Default.jsonc")));
            Assert.Equal("Default", Get<ComboBox>(form).SelectedItem);
            Assert.Single(Get<DataGridView>(form).Rows.Cast<DataGridViewRow>());
            Assert.Equal("Total Delay: 30 seconds", Get<Label>(form).Text);
            form.Hide();
        }

        [Fact]
        public void FirstStart_LeavesAFolderOfOtherFilesAsItIs()
        {
            SetConfig(("notes.txt", "not a step file"));
            MacroForm form = ShowForm();

            Assert.Equal(new[] { "notes.txt" }, Directory.GetFiles(ConfigPath).Select(Path.GetFileName));
            Assert.Empty(Get<ComboBox>(form).Items);

            // With no file loaded, Start Now has no steps to replay and starts no worker.
            Get<Button>(form).PerformClick();
            Assert.Null(Worker(form));
            form.Hide();
        }

        [Fact]
        public void ChoosingAFile_ShowsItsStepsAndTotalDelay()
        {
            SetConfig(
                ("Farm.jsonc", "{\n  // two steps, no CONFIG\n  \"LOOP\": [ { \"KEY\": \"F1\", \"DELAY\": 0.5 }, { \"KEY\": \"a\", \"DELAY\": 1.25, \"TARGET\": \"second\" } ]\n}"),
                ("Clients.jsonc", "{ \"CONFIG\": [ { \"NAME\": \"second\", \"PID\": 2000 } ] }"),
                ("notes.txt", "not a step file"));
            MacroForm form = ShowForm();
            ComboBox combo = Get<ComboBox>(form);
            DataGridView grid = Get<DataGridView>(form);

            Assert.Equal(new[] { "Clients", "Farm" }, combo.Items.Cast<string>().OrderBy(n => n));
            Assert.Equal(0, combo.SelectedIndex);

            combo.SelectedItem = "Farm";
            Assert.Equal(new[] { "KEY", "DELAY", "TARGET" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName));
            Assert.Equal(new object[] { "a", 1.25, "second" }, grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Assert.Equal(2, grid.Rows.Count);
            Assert.True(grid.ReadOnly);
            Assert.Equal(DataGridViewSelectionMode.FullRowSelect, grid.SelectionMode);
            Assert.Equal("Total Delay: 1.75 seconds", Get<Label>(form).Text);

            combo.SelectedItem = "Clients";
            Assert.Empty(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal("Total Delay: 0 seconds", Get<Label>(form).Text);
            form.Hide();
        }

        [Fact]
        public void InvalidFirstFile_ShowsTheErrorDialog()
        {
            SetConfig(("Broken.jsonc", "{ \"LOOP\": [ "));
            string caption = null;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is MacroForm));
                if (dialog != null)
                {
                    caption = dialog.Text;
                    dialog.Close();
                }
            };
            closer.Start();
            MacroForm form = ShowForm();
            closer.Stop();

            Assert.Equal("Error", caption);
            form.Hide();
        }

        // A game window and one client; steps to the game, to that client, and to an unknown one.
        private static MacroForm ShowReplayForm()
        {
            string windows = Path.Combine(Application.StartupPath, "windows.txt");
            File.WriteAllText(windows, "100 1000 Ragnarok Landverse\n200 2000 Second client\n");
            File.Delete(KeyLog);
            Environment.SetEnvironmentVariable("USER32_STUB_WINDOWS", windows);
            Environment.SetEnvironmentVariable("USER32_STUB_LOG", KeyLog);
            SetConfig(("Run.jsonc",
                "{ \"LOOP\": [ { \"KEY\": \"F1\", \"DELAY\": 0.5 }, { \"KEY\": \"F2\", \"DELAY\": 0.5, \"TARGET\": \"second\" }, { \"KEY\": \"F3\", \"DELAY\": 0.5, \"TARGET\": \"third\" } ],\n" +
                "  \"CONFIG\": [ { \"NAME\": \"second\", \"PID\": 2000 } ] }"));
            return ShowForm();
        }

        private static readonly string[] OneRound = { "100 0x0100 0x70", "100 0x0101 0x70", "200 0x0100 0x71", "200 0x0101 0x71" };

        [Fact]
        public void StartNow_ReplaysEachStepToItsWindow()
        {
            MacroForm form = ShowReplayForm();
            Button toggle = Get<Button>(form);
            DataGridView grid = Get<DataGridView>(form);

            Stopwatch clock = Stopwatch.StartNew();
            toggle.PerformClick();
            Assert.Equal("Stop Now", toggle.Text);
            Assert.False(Get<ComboBox>(form).Enabled);

            // The worker waits on this thread for each highlight, so the rows hold still between pumps.
            Assert.True(PumpUntil(() => Keys().Length >= 2, 5));
            Assert.Equal(new[] { Color.Yellow, Color.White, Color.White }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor));
            Assert.True(grid.Rows[0].Selected);
            Assert.True(PumpUntil(() => Keys().Length >= 4, 5));
            Assert.True(grid.Rows[1].Selected);

            Assert.True(PumpUntil(() => Keys().Length >= 8, 5));
            Assert.Equal(OneRound.Concat(OneRound), Keys().Take(8));
            // Three waits of DELAY 0.5 seconds lie between the first key and the eighth.
            Assert.True(clock.Elapsed.TotalSeconds >= 1.5);
            toggle.PerformClick();
            form.Hide();
        }

        [Fact]
        public void StopNow_HaltsTheKeysAndStartBeginsAgain()
        {
            MacroForm form = ShowReplayForm();
            Button toggle = Get<Button>(form);

            toggle.PerformClick();
            Assert.True(PumpUntil(() => Keys().Length >= 4, 5));
            Thread worker = Worker(form);
            toggle.PerformClick();
            Assert.Equal("Start Now", toggle.Text);
            Assert.True(PumpUntil(() => !worker.IsAlive, 2));
            Assert.True(Get<ComboBox>(form).Enabled);

            PumpUntil(() => false, 0.3);
            int sent = Keys().Length;
            PumpUntil(() => false, 1.5);
            Assert.Equal(sent, Keys().Length);

            File.Delete(KeyLog);
            toggle.PerformClick();
            Assert.True(PumpUntil(() => Keys().Length >= 2, 5));
            Assert.Equal(OneRound.Take(2), Keys().Take(2));
            toggle.PerformClick();
            form.Hide();
        }
    }
}
