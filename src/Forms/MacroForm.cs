/*
 * Loads step lists from the .jsonc files in the Config folder next to the executable, and writes a
 * default file first if the folder is missing or empty. Choosing a file in the combo box parses
 * its LOOP array into the actions grid and its CONFIG array into targets, and shows the summed
 * delay. The toggle button starts a background thread that keeps replaying the actions in order.
 * For each step it resolves a window, highlights the row on the UI thread, sends the key and then
 * waits. While the thread runs, the combo box is disabled, so the shared actions and targets lists
 * do not change under it.
 */
using AT_RO_Helper.Macro;
using AT_RO_Helper.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AT_RO_Helper.Forms
{
    public partial class MacroForm : Form
    {
        private Thread workerThread;
        private List<MacroObject.ActionItem> actions;
        private List<MacroObject.Target> targets;

        public MacroForm()
        {
            InitializeComponent();
            this.Text += " - " + AppConfig.Version;
        }

        private void MacroForm_Load(object sender, EventArgs e)
        {
            try
            {
                string configPath = Path.Combine(Application.StartupPath, "Config");
                // A folder that holds only non-.jsonc entries counts as non-empty, so no default
                // is written and the combo box stays empty.
                if (Directory.Exists(configPath) && Directory.EnumerateFileSystemEntries(configPath).Any())
                {
                    // Folder exists and already contains files or directories.
                    loadConfig(configPath);
                }
                else
                {
                    // Produces a LOOP array with one step, F9 with DELAY 30, and no CONFIG
                    // section.
                    var defaultData = JsonConvert.SerializeObject(new
                    {
                        LOOP = new[]
                        {
                            new
                            {
                                KEY = "F9",
                                DELAY = 30
                            }
                        }
                    }, Formatting.Indented);

                    // If the folder is missing or empty, write a default config.
                    if (!Directory.Exists(configPath))
                    {
                        Directory.CreateDirectory(configPath);
                    }
                    string defaultConfigPath = Path.Combine(configPath, "Default.jsonc");
                    File.WriteAllText(defaultConfigPath, defaultData);

                    loadConfig(configPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading config files: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Macro_FormClosed(object sender, FormClosedEventArgs e)
        {
            Stop();
            // Stop aborts the worker thread; exiting the process ends whatever is still running.
            base.OnClosed(e); Environment.Exit(0);
        }

        private void loadConfig(string configPath)
        {
            string[] configFiles = Directory.GetFiles(configPath, "*.jsonc");
            cbConfig.Items.Clear();
            foreach (string file in configFiles)
            {
                string filename = Path.GetFileNameWithoutExtension(file);
                cbConfig.Items.Add(filename);
            }

            if (cbConfig.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which is what actually reads the
                // file and fills the grid.
                cbConfig.SelectedIndex = 0;
            }
        }

        public void Start()
        {
            // Checking IsAlive keeps repeated Start calls from launching a second worker. With no
            // file loaded there are no actions, and no worker is started.
            if ((this.workerThread == null || !this.workerThread.IsAlive) && actions != null)
            {
                // The name is read here on the UI thread. RunLoop itself uses the actions and
                // targets fields that the selection handler already filled.
                string configName = cbConfig.SelectedItem?.ToString();

                this.workerThread = new Thread(() => { while (true) { RunLoop(configName); } });
                this.workerThread.Start();
            }
        }

        public void Stop()
        {
            if (this.workerThread != null && this.workerThread.IsAlive)
            {
                try
                {
                    this.workerThread.Abort();
                    this.workerThread = null;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[workerThread Exception] =========== We could not abort curren thread: " + ex);
                }
            }
        }

        private void RunLoop(string configName)
        {
            IntPtr WINDOW_HANDLE = MacroHelper.SelectWindows("Ragnarok Landverse");

            while (true)
            {
                int index = 0;

                while (index < actions.Count)
                {
                    MacroObject.ActionItem action = actions[index];

                    string KEY = action.KEY;
                    double DELAY = action.DELAY;
                    string TARGET = action.TARGET;
                    // When GetPidFromTarget returns no PID, the step is skipped entirely: no
                    // highlight, no key and no wait.
                    int? PID_NUM = MacroHelper.GetPidFromTarget(targets, TARGET);

                    if (PID_NUM.HasValue)
                    {
                        WINDOW_HANDLE = (TARGET != null ?
                            MacroHelper.GetWindowHandleFromPid(PID_NUM.Value) :
                            MacroHelper.SelectWindows("Ragnarok Landverse"));

                        int VK_CODE = MacroHelper.CharToVkCode(KEY);

                        // Grid controls may only be touched on the UI thread. Invoke blocks until
                        // the highlight is done, so the captured index still matches this step.
                        this.Invoke((MethodInvoker)(() =>
                        {
                            foreach (DataGridViewRow row in dataGridView1.Rows)
                            {
                                row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                            }

                            // Highlight the current row
                            if (index < dataGridView1.Rows.Count)
                            {
                                dataGridView1.Rows[index].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;

                                dataGridView1.ClearSelection();
                                dataGridView1.Rows[index].Selected = true;

                                dataGridView1.FirstDisplayedScrollingRowIndex = index;
                            }
                        }));

                        // Sends the key to whichever handle was chosen for this step.
                        MacroHelper.SendMessage(WINDOW_HANDLE, VK_CODE);

                        // The delay label presents this value in seconds.
                        MacroHelper.Wait(DELAY);
                    }

                    index++;
                }
            }
        }

        private void cbConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string selectedFile = cbConfig.SelectedItem?.ToString() + ".jsonc";
                string configText = File.ReadAllText(Path.Combine(Application.StartupPath, "Config", selectedFile));
                JObject jsonObject = JObject.Parse(configText);

                // If LOOP or CONFIG is absent, an empty JSON array is deserialized, giving an empty
                // list instead of null.
                actions = JsonConvert.DeserializeObject<List<MacroObject.ActionItem>>(jsonObject["LOOP"]?.ToString() ?? "[]");
                targets = JsonConvert.DeserializeObject<List<MacroObject.Target>>(jsonObject["CONFIG"]?.ToString() ?? "[]");

                dataGridView1.DataSource = actions;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.ReadOnly = true;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.AllowUserToAddRows = false;

                // For the default file, the single step of 30 gives "Total Delay: 30 seconds".
                double totalDelay = actions.Sum(a => a.DELAY);
                lbTotalDelay.Text = $"Total Delay: {totalDelay} seconds";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading config files: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnToggle_Click(object sender, EventArgs e)
        {
            ToggleStatus();
        }

        private void ToggleStatus()
        {
            // The running state is tracked only through the button caption. Disabling the combo
            // box while running stops a new selection from replacing actions mid-loop.
            if (btnToggle.Text == "Stop Now")
            {
                btnToggle.Text = "Start Now";
                cbConfig.Enabled = true;
                Stop();
            }
            else
            {
                btnToggle.Text = "Stop Now";
                cbConfig.Enabled = false;
                Start();
            }
        }
    }
}
