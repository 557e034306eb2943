/*
 * Connects the form to Function: loading fills the management server box, and each button creates
 * a new Function and passes the current control texts, so no state carries over between clicks;
 * minutes go over as a double.
 */
using System;
using System.Windows.Forms;

namespace MMTool
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            // Both lists are filled by InitializeComponent, so selecting their first items must
            // follow it.
            comboBoxClass.SelectedIndex = 0;
            comboBoxCategory.SelectedIndex = 0;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            textBoxManagementServer.Text = new Function().LoadManagementServer();
        }

        private void buttonSetManagementServer_Click(object sender, EventArgs e)
        {
            new Function().SetManagementServer(textBoxManagementServer.Text);
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Start takes the computer before the server, unlike Stop and Status.
            new Function().StartMaintenanceMode(textBoxComputer.Text, textBoxManagementServer.Text, (double)numericUpDownMinutes.Value, textBoxDescription.Text, comboBoxClass.Text, comboBoxCategory.Text);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            new Function().StopMaintenanceMode(textBoxManagementServer.Text, textBoxComputer.Text, comboBoxClass.Text);
        }

        private void buttonStatus_Click(object sender, EventArgs e)
        {
            new Function().GetMaintenanceModeStatus(textBoxManagementServer.Text, textBoxComputer.Text, comboBoxClass.Text);
        }
    }
}
