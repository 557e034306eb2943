namespace MMTool
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelManagementServer = new System.Windows.Forms.Label();
            this.labelComputer = new System.Windows.Forms.Label();
            this.labelClass = new System.Windows.Forms.Label();
            this.labelCategory = new System.Windows.Forms.Label();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxManagementServer = new System.Windows.Forms.TextBox();
            this.textBoxComputer = new System.Windows.Forms.TextBox();
            this.comboBoxClass = new System.Windows.Forms.ComboBox();
            this.comboBoxCategory = new System.Windows.Forms.ComboBox();
            this.numericUpDownMinutes = new System.Windows.Forms.NumericUpDown();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.buttonSetManagementServer = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonStatus = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).BeginInit();
            this.SuspendLayout();
            // 
            // labelManagementServer
            // 
            this.labelManagementServer.AutoSize = true;
            this.labelManagementServer.Location = new System.Drawing.Point(12, 18);
            this.labelManagementServer.Name = "labelManagementServer";
            this.labelManagementServer.TabIndex = 0;
            this.labelManagementServer.Text = "Management server:";
            // 
            // labelComputer
            // 
            this.labelComputer.AutoSize = true;
            this.labelComputer.Location = new System.Drawing.Point(12, 48);
            this.labelComputer.Name = "labelComputer";
            this.labelComputer.TabIndex = 1;
            this.labelComputer.Text = "Computer:";
            // 
            // labelClass
            // 
            this.labelClass.AutoSize = true;
            this.labelClass.Location = new System.Drawing.Point(12, 78);
            this.labelClass.Name = "labelClass";
            this.labelClass.TabIndex = 2;
            this.labelClass.Text = "Class:";
            // 
            // labelCategory
            // 
            this.labelCategory.AutoSize = true;
            this.labelCategory.Location = new System.Drawing.Point(12, 108);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.TabIndex = 3;
            this.labelCategory.Text = "Category:";
            // 
            // labelMinutes
            // 
            this.labelMinutes.AutoSize = true;
            this.labelMinutes.Location = new System.Drawing.Point(12, 138);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.TabIndex = 4;
            this.labelMinutes.Text = "Minutes:";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 168);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.TabIndex = 5;
            this.labelDescription.Text = "Description:";
            // 
            // textBoxManagementServer
            // 
            this.textBoxManagementServer.Location = new System.Drawing.Point(130, 15);
            this.textBoxManagementServer.Name = "textBoxManagementServer";
            this.textBoxManagementServer.Size = new System.Drawing.Size(260, 20);
            this.textBoxManagementServer.TabIndex = 6;
            // 
            // textBoxComputer
            // 
            this.textBoxComputer.Location = new System.Drawing.Point(130, 45);
            this.textBoxComputer.Name = "textBoxComputer";
            this.textBoxComputer.Size = new System.Drawing.Size(260, 20);
            this.textBoxComputer.TabIndex = 7;
            // 
            // comboBoxClass
            // 
            this.comboBoxClass.Items.AddRange(new object[] {
            "Windows Computer",
            "Windows Server",
            "Health Service"});
            this.comboBoxClass.Location = new System.Drawing.Point(130, 75);
            this.comboBoxClass.Name = "comboBoxClass";
            this.comboBoxClass.Size = new System.Drawing.Size(260, 20);
            this.comboBoxClass.TabIndex = 8;
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.Items.AddRange(new object[] {
            "PlannedOther",
            "PlannedApplicationMaintenance",
            "PlannedHardwareMaintenance",
            "PlannedOperatingSystemReconfiguration",
            "ApplicationInstallation",
            "ApplicationUnresponsive",
            "ApplicationUnstable",
            "LossOfNetworkConnectivity",
            "SecurityIssue",
            "UnplannedApplicationMaintenance",
            "UnplannedHardwareInstallation",
            "UnplannedHardwareMaintenance",
            "UnplannedOperatingSystemReconfiguration",
            "UnplannedOther"});
            this.comboBoxCategory.Location = new System.Drawing.Point(130, 105);
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(260, 20);
            this.comboBoxCategory.TabIndex = 9;
            // 
            // numericUpDownMinutes
            // 
            this.numericUpDownMinutes.DecimalPlaces = 1;
            this.numericUpDownMinutes.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDownMinutes.Location = new System.Drawing.Point(130, 135);
            this.numericUpDownMinutes.Name = "numericUpDownMinutes";
            this.numericUpDownMinutes.Size = new System.Drawing.Size(260, 20);
            this.numericUpDownMinutes.TabIndex = 10;
            this.numericUpDownMinutes.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(130, 165);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(260, 20);
            this.textBoxDescription.TabIndex = 11;
            // 
            // buttonSetManagementServer
            // 
            this.buttonSetManagementServer.Location = new System.Drawing.Point(396, 12);
            this.buttonSetManagementServer.Name = "buttonSetManagementServer";
            this.buttonSetManagementServer.Size = new System.Drawing.Size(75, 23);
            this.buttonSetManagementServer.TabIndex = 12;
            this.buttonSetManagementServer.Text = "Set";
            this.buttonSetManagementServer.Click += new System.EventHandler(this.buttonSetManagementServer_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(130, 190);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 13;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(215, 190);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 23);
            this.buttonStop.TabIndex = 14;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonStatus
            // 
            this.buttonStatus.Location = new System.Drawing.Point(300, 190);
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size(75, 23);
            this.buttonStatus.TabIndex = 15;
            this.buttonStatus.Text = "Status";
            this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 231);
            this.Controls.Add(this.buttonStatus);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonSetManagementServer);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.numericUpDownMinutes);
            this.Controls.Add(this.comboBoxCategory);
            this.Controls.Add(this.comboBoxClass);
            this.Controls.Add(this.textBoxComputer);
            this.Controls.Add(this.textBoxManagementServer);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelMinutes);
            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.labelClass);
            this.Controls.Add(this.labelComputer);
            this.Controls.Add(this.labelManagementServer);
            this.Name = "MainForm";
            this.Text = "MMTool";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelManagementServer;
        private System.Windows.Forms.Label labelComputer;
        private System.Windows.Forms.Label labelClass;
        private System.Windows.Forms.Label labelCategory;
        private System.Windows.Forms.Label labelMinutes;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxManagementServer;
        private System.Windows.Forms.TextBox textBoxComputer;
        private System.Windows.Forms.ComboBox comboBoxClass;
        private System.Windows.Forms.ComboBox comboBoxCategory;
        private System.Windows.Forms.NumericUpDown numericUpDownMinutes;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Button buttonSetManagementServer;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonStatus;
    }
}
