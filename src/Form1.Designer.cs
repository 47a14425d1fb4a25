namespace TrackerDriverDemo_VCSharp
{
    partial class Form1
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
            this.groupBoxMode = new System.Windows.Forms.GroupBox();
            this.radioButtonUIMode = new System.Windows.Forms.RadioButton();
            this.radioButtonWorkerMode = new System.Windows.Forms.RadioButton();
            this.radioButtonListenerMode = new System.Windows.Forms.RadioButton();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.labelConnected = new System.Windows.Forms.Label();
            this.groupBoxCommands = new System.Windows.Forms.GroupBox();
            this.buttonCommandSequence = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonComboSearch = new System.Windows.Forms.Button();
            this.labelAzimuth = new System.Windows.Forms.Label();
            this.numericUpDownAzimuth = new System.Windows.Forms.NumericUpDown();
            this.labelZenith = new System.Windows.Forms.Label();
            this.numericUpDownZenith = new System.Windows.Forms.NumericUpDown();
            this.labelDistance = new System.Windows.Forms.Label();
            this.numericUpDownDistance = new System.Windows.Forms.NumericUpDown();
            this.labelAzimuthTolerance = new System.Windows.Forms.Label();
            this.numericUpDownAzimuthTolerance = new System.Windows.Forms.NumericUpDown();
            this.labelZenithTolerance = new System.Windows.Forms.Label();
            this.numericUpDownZenithTolerance = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSearchIfNeeded = new System.Windows.Forms.CheckBox();
            this.buttonComboSearchValues = new System.Windows.Forms.Button();
            this.groupBoxApplications = new System.Windows.Forms.GroupBox();
            this.buttonAvailableApps = new System.Windows.Forms.Button();
            this.comboBoxAvailableApps = new System.Windows.Forms.ComboBox();
            this.buttonRunApp = new System.Windows.Forms.Button();
            this.labelStartedApps = new System.Windows.Forms.Label();
            this.listBoxStartedApps = new System.Windows.Forms.ListBox();
            this.buttonStopApps = new System.Windows.Forms.Button();
            this.groupBoxMeasurements = new System.Windows.Forms.GroupBox();
            this.radioButtonForeground = new System.Windows.Forms.RadioButton();
            this.radioButtonBackground = new System.Windows.Forms.RadioButton();
            this.labelEventRate = new System.Windows.Forms.Label();
            this.comboBoxEventRate = new System.Windows.Forms.ComboBox();
            this.checkBoxContinuous = new System.Windows.Forms.CheckBox();
            this.buttonStartMeasure = new System.Windows.Forms.Button();
            this.buttonStopMeasure = new System.Windows.Forms.Button();
            this.buttonSixDof = new System.Windows.Forms.Button();
            this.labelSixDof = new System.Windows.Forms.Label();
            this.listBoxMeasurements = new System.Windows.Forms.ListBox();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.buttonStartAsync = new System.Windows.Forms.Button();
            this.buttonStopAsync = new System.Windows.Forms.Button();
            this.labelMotorCaption = new System.Windows.Forms.Label();
            this.labelMotorStatus = new System.Windows.Forms.Label();
            this.labelDistanceCaption = new System.Windows.Forms.Label();
            this.labelDistanceStatus = new System.Windows.Forms.Label();
            this.labelSightCaption = new System.Windows.Forms.Label();
            this.labelSightMode = new System.Windows.Forms.Label();
            this.labelTargetCaption = new System.Windows.Forms.Label();
            this.labelTargetType = new System.Windows.Forms.Label();
            this.buttonToggleMotors = new System.Windows.Forms.Button();
            this.buttonToggleSight = new System.Windows.Forms.Button();
            this.comboBoxTarget = new System.Windows.Forms.ComboBox();
            this.buttonChangeTarget = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxMode.SuspendLayout();
            this.groupBoxConnection.SuspendLayout();
            this.groupBoxCommands.SuspendLayout();
            this.groupBoxApplications.SuspendLayout();
            this.groupBoxMeasurements.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAzimuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZenith)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAzimuthTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZenithTolerance)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.Controls.Add(this.radioButtonUIMode);
            this.groupBoxMode.Controls.Add(this.radioButtonWorkerMode);
            this.groupBoxMode.Controls.Add(this.radioButtonListenerMode);
            this.groupBoxMode.Location = new System.Drawing.Point(12, 12);
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.Size = new System.Drawing.Size(200, 100);
            this.groupBoxMode.TabIndex = 0;
            this.groupBoxMode.TabStop = false;
            this.groupBoxMode.Text = "Program Mode";
            // 
            // radioButtonUIMode
            // 
            this.radioButtonUIMode.Checked = true;
            this.radioButtonUIMode.Location = new System.Drawing.Point(12, 20);
            this.radioButtonUIMode.Name = "radioButtonUIMode";
            this.radioButtonUIMode.Size = new System.Drawing.Size(150, 22);
            this.radioButtonUIMode.TabIndex = 0;
            this.radioButtonUIMode.Text = "UI Mode";
            this.radioButtonUIMode.UseVisualStyleBackColor = true;
            this.radioButtonUIMode.CheckedChanged += new System.EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonWorkerMode
            // 
            this.radioButtonWorkerMode.Location = new System.Drawing.Point(12, 44);
            this.radioButtonWorkerMode.Name = "radioButtonWorkerMode";
            this.radioButtonWorkerMode.Size = new System.Drawing.Size(150, 22);
            this.radioButtonWorkerMode.TabIndex = 1;
            this.radioButtonWorkerMode.Text = "Worker Mode";
            this.radioButtonWorkerMode.UseVisualStyleBackColor = true;
            this.radioButtonWorkerMode.CheckedChanged += new System.EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonListenerMode
            // 
            this.radioButtonListenerMode.Location = new System.Drawing.Point(12, 68);
            this.radioButtonListenerMode.Name = "radioButtonListenerMode";
            this.radioButtonListenerMode.Size = new System.Drawing.Size(150, 22);
            this.radioButtonListenerMode.TabIndex = 2;
            this.radioButtonListenerMode.Text = "Listener Mode";
            this.radioButtonListenerMode.UseVisualStyleBackColor = true;
            this.radioButtonListenerMode.CheckedChanged += new System.EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // groupBoxConnection
            // 
            this.groupBoxConnection.Controls.Add(this.buttonConnect);
            this.groupBoxConnection.Controls.Add(this.buttonDisconnect);
            this.groupBoxConnection.Controls.Add(this.labelConnected);
            this.groupBoxConnection.Location = new System.Drawing.Point(220, 12);
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.Size = new System.Drawing.Size(250, 100);
            this.groupBoxConnection.TabIndex = 1;
            this.groupBoxConnection.TabStop = false;
            this.groupBoxConnection.Text = "Connection";
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(12, 22);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(100, 25);
            this.buttonConnect.TabIndex = 0;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.Enabled = false;
            this.buttonDisconnect.Location = new System.Drawing.Point(12, 56);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(100, 25);
            this.buttonDisconnect.TabIndex = 1;
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // labelConnected
            // 
            this.labelConnected.Location = new System.Drawing.Point(130, 28);
            this.labelConnected.Name = "labelConnected";
            this.labelConnected.Size = new System.Drawing.Size(110, 20);
            this.labelConnected.TabIndex = 2;
            this.labelConnected.Text = "Disconnected";
            // 
            // groupBoxCommands
            // 
            this.groupBoxCommands.Controls.Add(this.buttonCommandSequence);
            this.groupBoxCommands.Controls.Add(this.buttonSearch);
            this.groupBoxCommands.Controls.Add(this.buttonAbort);
            this.groupBoxCommands.Controls.Add(this.buttonComboSearch);
            this.groupBoxCommands.Controls.Add(this.labelAzimuth);
            this.groupBoxCommands.Controls.Add(this.numericUpDownAzimuth);
            this.groupBoxCommands.Controls.Add(this.labelZenith);
            this.groupBoxCommands.Controls.Add(this.numericUpDownZenith);
            this.groupBoxCommands.Controls.Add(this.labelDistance);
            this.groupBoxCommands.Controls.Add(this.numericUpDownDistance);
            this.groupBoxCommands.Controls.Add(this.labelAzimuthTolerance);
            this.groupBoxCommands.Controls.Add(this.numericUpDownAzimuthTolerance);
            this.groupBoxCommands.Controls.Add(this.labelZenithTolerance);
            this.groupBoxCommands.Controls.Add(this.numericUpDownZenithTolerance);
            this.groupBoxCommands.Controls.Add(this.checkBoxSearchIfNeeded);
            this.groupBoxCommands.Controls.Add(this.buttonComboSearchValues);
            this.groupBoxCommands.Location = new System.Drawing.Point(12, 120);
            this.groupBoxCommands.Name = "groupBoxCommands";
            this.groupBoxCommands.Size = new System.Drawing.Size(458, 180);
            this.groupBoxCommands.TabIndex = 2;
            this.groupBoxCommands.TabStop = false;
            this.groupBoxCommands.Text = "Commands";
            // 
            // buttonCommandSequence
            // 
            this.buttonCommandSequence.Location = new System.Drawing.Point(12, 22);
            this.buttonCommandSequence.Name = "buttonCommandSequence";
            this.buttonCommandSequence.Size = new System.Drawing.Size(130, 25);
            this.buttonCommandSequence.TabIndex = 0;
            this.buttonCommandSequence.Text = "Command Sequence";
            this.buttonCommandSequence.UseVisualStyleBackColor = true;
            this.buttonCommandSequence.Click += new System.EventHandler(this.buttonCommandSequence_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(150, 22);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(90, 25);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(248, 22);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(90, 25);
            this.buttonAbort.TabIndex = 2;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonComboSearch
            // 
            this.buttonComboSearch.Location = new System.Drawing.Point(346, 22);
            this.buttonComboSearch.Name = "buttonComboSearch";
            this.buttonComboSearch.Size = new System.Drawing.Size(100, 25);
            this.buttonComboSearch.TabIndex = 3;
            this.buttonComboSearch.Text = "Combo Search";
            this.buttonComboSearch.UseVisualStyleBackColor = true;
            this.buttonComboSearch.Click += new System.EventHandler(this.buttonComboSearch_Click);
            // 
            // labelAzimuth
            // 
            this.labelAzimuth.Location = new System.Drawing.Point(12, 58);
            this.labelAzimuth.Name = "labelAzimuth";
            this.labelAzimuth.Size = new System.Drawing.Size(80, 18);
            this.labelAzimuth.TabIndex = 4;
            this.labelAzimuth.Text = "Azimuth";
            // 
            // numericUpDownAzimuth
            // 
            this.numericUpDownAzimuth.DecimalPlaces = 3;
            this.numericUpDownAzimuth.Location = new System.Drawing.Point(12, 78);
            this.numericUpDownAzimuth.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numericUpDownAzimuth.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericUpDownAzimuth.Name = "numericUpDownAzimuth";
            this.numericUpDownAzimuth.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownAzimuth.TabIndex = 5;
            // 
            // labelZenith
            // 
            this.labelZenith.Location = new System.Drawing.Point(100, 58);
            this.labelZenith.Name = "labelZenith";
            this.labelZenith.Size = new System.Drawing.Size(80, 18);
            this.labelZenith.TabIndex = 6;
            this.labelZenith.Text = "Zenith";
            // 
            // numericUpDownZenith
            // 
            this.numericUpDownZenith.DecimalPlaces = 3;
            this.numericUpDownZenith.Location = new System.Drawing.Point(100, 78);
            this.numericUpDownZenith.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownZenith.Name = "numericUpDownZenith";
            this.numericUpDownZenith.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownZenith.TabIndex = 7;
            // 
            // labelDistance
            // 
            this.labelDistance.Location = new System.Drawing.Point(188, 58);
            this.labelDistance.Name = "labelDistance";
            this.labelDistance.Size = new System.Drawing.Size(80, 18);
            this.labelDistance.TabIndex = 8;
            this.labelDistance.Text = "Distance";
            // 
            // numericUpDownDistance
            // 
            this.numericUpDownDistance.DecimalPlaces = 4;
            this.numericUpDownDistance.Location = new System.Drawing.Point(188, 78);
            this.numericUpDownDistance.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownDistance.Name = "numericUpDownDistance";
            this.numericUpDownDistance.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownDistance.TabIndex = 9;
            // 
            // labelAzimuthTolerance
            // 
            this.labelAzimuthTolerance.Location = new System.Drawing.Point(276, 58);
            this.labelAzimuthTolerance.Name = "labelAzimuthTolerance";
            this.labelAzimuthTolerance.Size = new System.Drawing.Size(80, 18);
            this.labelAzimuthTolerance.TabIndex = 10;
            this.labelAzimuthTolerance.Text = "Az Tol";
            // 
            // numericUpDownAzimuthTolerance
            // 
            this.numericUpDownAzimuthTolerance.DecimalPlaces = 3;
            this.numericUpDownAzimuthTolerance.Location = new System.Drawing.Point(276, 78);
            this.numericUpDownAzimuthTolerance.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownAzimuthTolerance.Name = "numericUpDownAzimuthTolerance";
            this.numericUpDownAzimuthTolerance.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownAzimuthTolerance.TabIndex = 11;
            // 
            // labelZenithTolerance
            // 
            this.labelZenithTolerance.Location = new System.Drawing.Point(364, 58);
            this.labelZenithTolerance.Name = "labelZenithTolerance";
            this.labelZenithTolerance.Size = new System.Drawing.Size(80, 18);
            this.labelZenithTolerance.TabIndex = 12;
            this.labelZenithTolerance.Text = "Ze Tol";
            // 
            // numericUpDownZenithTolerance
            // 
            this.numericUpDownZenithTolerance.DecimalPlaces = 3;
            this.numericUpDownZenithTolerance.Location = new System.Drawing.Point(364, 78);
            this.numericUpDownZenithTolerance.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownZenithTolerance.Name = "numericUpDownZenithTolerance";
            this.numericUpDownZenithTolerance.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownZenithTolerance.TabIndex = 13;
            // 
            // checkBoxSearchIfNeeded
            // 
            this.checkBoxSearchIfNeeded.Location = new System.Drawing.Point(12, 112);
            this.checkBoxSearchIfNeeded.Name = "checkBoxSearchIfNeeded";
            this.checkBoxSearchIfNeeded.Size = new System.Drawing.Size(130, 22);
            this.checkBoxSearchIfNeeded.TabIndex = 14;
            this.checkBoxSearchIfNeeded.Text = "Search if needed";
            this.checkBoxSearchIfNeeded.UseVisualStyleBackColor = true;
            // 
            // buttonComboSearchValues
            // 
            this.buttonComboSearchValues.Location = new System.Drawing.Point(150, 110);
            this.buttonComboSearchValues.Name = "buttonComboSearchValues";
            this.buttonComboSearchValues.Size = new System.Drawing.Size(190, 25);
            this.buttonComboSearchValues.TabIndex = 15;
            this.buttonComboSearchValues.Text = "Combo Search with values";
            this.buttonComboSearchValues.UseVisualStyleBackColor = true;
            this.buttonComboSearchValues.Click += new System.EventHandler(this.buttonComboSearchValues_Click);
            // 
            // groupBoxApplications
            // 
            this.groupBoxApplications.Controls.Add(this.buttonAvailableApps);
            this.groupBoxApplications.Controls.Add(this.comboBoxAvailableApps);
            this.groupBoxApplications.Controls.Add(this.buttonRunApp);
            this.groupBoxApplications.Controls.Add(this.labelStartedApps);
            this.groupBoxApplications.Controls.Add(this.listBoxStartedApps);
            this.groupBoxApplications.Controls.Add(this.buttonStopApps);
            this.groupBoxApplications.Location = new System.Drawing.Point(478, 12);
            this.groupBoxApplications.Name = "groupBoxApplications";
            this.groupBoxApplications.Size = new System.Drawing.Size(290, 288);
            this.groupBoxApplications.TabIndex = 3;
            this.groupBoxApplications.TabStop = false;
            this.groupBoxApplications.Text = "Applications";
            // 
            // buttonAvailableApps
            // 
            this.buttonAvailableApps.Location = new System.Drawing.Point(12, 22);
            this.buttonAvailableApps.Name = "buttonAvailableApps";
            this.buttonAvailableApps.Size = new System.Drawing.Size(160, 25);
            this.buttonAvailableApps.TabIndex = 0;
            this.buttonAvailableApps.Text = "Available Applications";
            this.buttonAvailableApps.UseVisualStyleBackColor = true;
            this.buttonAvailableApps.Click += new System.EventHandler(this.buttonAvailableApps_Click);
            // 
            // comboBoxAvailableApps
            // 
            this.comboBoxAvailableApps.Location = new System.Drawing.Point(12, 56);
            this.comboBoxAvailableApps.Name = "comboBoxAvailableApps";
            this.comboBoxAvailableApps.Size = new System.Drawing.Size(190, 22);
            this.comboBoxAvailableApps.TabIndex = 1;
            // 
            // buttonRunApp
            // 
            this.buttonRunApp.Location = new System.Drawing.Point(210, 55);
            this.buttonRunApp.Name = "buttonRunApp";
            this.buttonRunApp.Size = new System.Drawing.Size(68, 25);
            this.buttonRunApp.TabIndex = 2;
            this.buttonRunApp.Text = "Run";
            this.buttonRunApp.UseVisualStyleBackColor = true;
            this.buttonRunApp.Click += new System.EventHandler(this.buttonRunApp_Click);
            // 
            // labelStartedApps
            // 
            this.labelStartedApps.Location = new System.Drawing.Point(12, 88);
            this.labelStartedApps.Name = "labelStartedApps";
            this.labelStartedApps.Size = new System.Drawing.Size(160, 18);
            this.labelStartedApps.TabIndex = 3;
            this.labelStartedApps.Text = "Started applications";
            // 
            // listBoxStartedApps
            // 
            this.listBoxStartedApps.Location = new System.Drawing.Point(12, 108);
            this.listBoxStartedApps.Name = "listBoxStartedApps";
            this.listBoxStartedApps.Size = new System.Drawing.Size(266, 134);
            this.listBoxStartedApps.TabIndex = 4;
            // 
            // buttonStopApps
            // 
            this.buttonStopApps.Location = new System.Drawing.Point(12, 250);
            this.buttonStopApps.Name = "buttonStopApps";
            this.buttonStopApps.Size = new System.Drawing.Size(160, 25);
            this.buttonStopApps.TabIndex = 5;
            this.buttonStopApps.Text = "Stop Applications";
            this.buttonStopApps.UseVisualStyleBackColor = true;
            this.buttonStopApps.Click += new System.EventHandler(this.buttonStopApps_Click);
            // 
            // groupBoxMeasurements
            // 
            this.groupBoxMeasurements.Controls.Add(this.radioButtonForeground);
            this.groupBoxMeasurements.Controls.Add(this.radioButtonBackground);
            this.groupBoxMeasurements.Controls.Add(this.labelEventRate);
            this.groupBoxMeasurements.Controls.Add(this.comboBoxEventRate);
            this.groupBoxMeasurements.Controls.Add(this.checkBoxContinuous);
            this.groupBoxMeasurements.Controls.Add(this.buttonStartMeasure);
            this.groupBoxMeasurements.Controls.Add(this.buttonStopMeasure);
            this.groupBoxMeasurements.Controls.Add(this.buttonSixDof);
            this.groupBoxMeasurements.Controls.Add(this.labelSixDof);
            this.groupBoxMeasurements.Controls.Add(this.listBoxMeasurements);
            this.groupBoxMeasurements.Location = new System.Drawing.Point(12, 308);
            this.groupBoxMeasurements.Name = "groupBoxMeasurements";
            this.groupBoxMeasurements.Size = new System.Drawing.Size(458, 260);
            this.groupBoxMeasurements.TabIndex = 4;
            this.groupBoxMeasurements.TabStop = false;
            this.groupBoxMeasurements.Text = "Measurements";
            // 
            // radioButtonForeground
            // 
            this.radioButtonForeground.Checked = true;
            this.radioButtonForeground.Location = new System.Drawing.Point(12, 22);
            this.radioButtonForeground.Name = "radioButtonForeground";
            this.radioButtonForeground.Size = new System.Drawing.Size(100, 22);
            this.radioButtonForeground.TabIndex = 0;
            this.radioButtonForeground.Text = "Foreground";
            this.radioButtonForeground.UseVisualStyleBackColor = true;
            this.radioButtonForeground.CheckedChanged += new System.EventHandler(this.radioButtonMeasurement_CheckedChanged);
            // 
            // radioButtonBackground
            // 
            this.radioButtonBackground.Location = new System.Drawing.Point(112, 22);
            this.radioButtonBackground.Name = "radioButtonBackground";
            this.radioButtonBackground.Size = new System.Drawing.Size(105, 22);
            this.radioButtonBackground.TabIndex = 1;
            this.radioButtonBackground.Text = "Background";
            this.radioButtonBackground.UseVisualStyleBackColor = true;
            this.radioButtonBackground.CheckedChanged += new System.EventHandler(this.radioButtonMeasurement_CheckedChanged);
            // 
            // labelEventRate
            // 
            this.labelEventRate.Location = new System.Drawing.Point(222, 26);
            this.labelEventRate.Name = "labelEventRate";
            this.labelEventRate.Size = new System.Drawing.Size(70, 18);
            this.labelEventRate.TabIndex = 2;
            this.labelEventRate.Text = "Event rate";
            // 
            // comboBoxEventRate
            // 
            this.comboBoxEventRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEventRate.Items.AddRange(new object[] {
            "1",
            "10"});
            this.comboBoxEventRate.Location = new System.Drawing.Point(294, 22);
            this.comboBoxEventRate.Name = "comboBoxEventRate";
            this.comboBoxEventRate.Size = new System.Drawing.Size(50, 22);
            this.comboBoxEventRate.TabIndex = 3;
            // 
            // checkBoxContinuous
            // 
            this.checkBoxContinuous.Location = new System.Drawing.Point(354, 22);
            this.checkBoxContinuous.Name = "checkBoxContinuous";
            this.checkBoxContinuous.Size = new System.Drawing.Size(100, 22);
            this.checkBoxContinuous.TabIndex = 4;
            this.checkBoxContinuous.Text = "Continuous";
            this.checkBoxContinuous.UseVisualStyleBackColor = true;
            // 
            // buttonStartMeasure
            // 
            this.buttonStartMeasure.Location = new System.Drawing.Point(12, 52);
            this.buttonStartMeasure.Name = "buttonStartMeasure";
            this.buttonStartMeasure.Size = new System.Drawing.Size(80, 25);
            this.buttonStartMeasure.TabIndex = 5;
            this.buttonStartMeasure.Text = "Start";
            this.buttonStartMeasure.UseVisualStyleBackColor = true;
            this.buttonStartMeasure.Click += new System.EventHandler(this.buttonStartMeasure_Click);
            // 
            // buttonStopMeasure
            // 
            this.buttonStopMeasure.Location = new System.Drawing.Point(100, 52);
            this.buttonStopMeasure.Name = "buttonStopMeasure";
            this.buttonStopMeasure.Size = new System.Drawing.Size(80, 25);
            this.buttonStopMeasure.TabIndex = 6;
            this.buttonStopMeasure.Text = "Stop";
            this.buttonStopMeasure.UseVisualStyleBackColor = true;
            this.buttonStopMeasure.Click += new System.EventHandler(this.buttonStopMeasure_Click);
            // 
            // buttonSixDof
            // 
            this.buttonSixDof.Location = new System.Drawing.Point(188, 52);
            this.buttonSixDof.Name = "buttonSixDof";
            this.buttonSixDof.Size = new System.Drawing.Size(80, 25);
            this.buttonSixDof.TabIndex = 7;
            this.buttonSixDof.Text = "Six DOF";
            this.buttonSixDof.UseVisualStyleBackColor = true;
            this.buttonSixDof.Click += new System.EventHandler(this.buttonSixDof_Click);
            // 
            // labelSixDof
            // 
            this.labelSixDof.Location = new System.Drawing.Point(276, 58);
            this.labelSixDof.Name = "labelSixDof";
            this.labelSixDof.Size = new System.Drawing.Size(176, 18);
            this.labelSixDof.TabIndex = 8;
            this.labelSixDof.Text = "";
            // 
            // listBoxMeasurements
            // 
            this.listBoxMeasurements.HorizontalScrollbar = true;
            this.listBoxMeasurements.Location = new System.Drawing.Point(12, 86);
            this.listBoxMeasurements.Name = "listBoxMeasurements";
            this.listBoxMeasurements.Size = new System.Drawing.Size(434, 160);
            this.listBoxMeasurements.TabIndex = 9;
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.buttonStartAsync);
            this.groupBoxStatus.Controls.Add(this.buttonStopAsync);
            this.groupBoxStatus.Controls.Add(this.labelMotorCaption);
            this.groupBoxStatus.Controls.Add(this.labelMotorStatus);
            this.groupBoxStatus.Controls.Add(this.labelDistanceCaption);
            this.groupBoxStatus.Controls.Add(this.labelDistanceStatus);
            this.groupBoxStatus.Controls.Add(this.labelSightCaption);
            this.groupBoxStatus.Controls.Add(this.labelSightMode);
            this.groupBoxStatus.Controls.Add(this.labelTargetCaption);
            this.groupBoxStatus.Controls.Add(this.labelTargetType);
            this.groupBoxStatus.Controls.Add(this.buttonToggleMotors);
            this.groupBoxStatus.Controls.Add(this.buttonToggleSight);
            this.groupBoxStatus.Controls.Add(this.comboBoxTarget);
            this.groupBoxStatus.Controls.Add(this.buttonChangeTarget);
            this.groupBoxStatus.Enabled = false;
            this.groupBoxStatus.Location = new System.Drawing.Point(478, 308);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(290, 260);
            this.groupBoxStatus.TabIndex = 5;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status Monitoring (Listener Mode)";
            // 
            // buttonStartAsync
            // 
            this.buttonStartAsync.Location = new System.Drawing.Point(12, 22);
            this.buttonStartAsync.Name = "buttonStartAsync";
            this.buttonStartAsync.Size = new System.Drawing.Size(125, 25);
            this.buttonStartAsync.TabIndex = 0;
            this.buttonStartAsync.Text = "Start Async";
            this.buttonStartAsync.UseVisualStyleBackColor = true;
            this.buttonStartAsync.Click += new System.EventHandler(this.buttonStartAsync_Click);
            // 
            // buttonStopAsync
            // 
            this.buttonStopAsync.Location = new System.Drawing.Point(145, 22);
            this.buttonStopAsync.Name = "buttonStopAsync";
            this.buttonStopAsync.Size = new System.Drawing.Size(125, 25);
            this.buttonStopAsync.TabIndex = 1;
            this.buttonStopAsync.Text = "Stop Async";
            this.buttonStopAsync.UseVisualStyleBackColor = true;
            this.buttonStopAsync.Click += new System.EventHandler(this.buttonStopAsync_Click);
            // 
            // labelMotorCaption
            // 
            this.labelMotorCaption.Location = new System.Drawing.Point(12, 58);
            this.labelMotorCaption.Name = "labelMotorCaption";
            this.labelMotorCaption.Size = new System.Drawing.Size(90, 18);
            this.labelMotorCaption.TabIndex = 2;
            this.labelMotorCaption.Text = "Motors:";
            // 
            // labelMotorStatus
            // 
            this.labelMotorStatus.Location = new System.Drawing.Point(110, 58);
            this.labelMotorStatus.Name = "labelMotorStatus";
            this.labelMotorStatus.Size = new System.Drawing.Size(160, 18);
            this.labelMotorStatus.TabIndex = 3;
            this.labelMotorStatus.Text = "";
            // 
            // labelDistanceCaption
            // 
            this.labelDistanceCaption.Location = new System.Drawing.Point(12, 82);
            this.labelDistanceCaption.Name = "labelDistanceCaption";
            this.labelDistanceCaption.Size = new System.Drawing.Size(90, 18);
            this.labelDistanceCaption.TabIndex = 4;
            this.labelDistanceCaption.Text = "Distance:";
            // 
            // labelDistanceStatus
            // 
            this.labelDistanceStatus.Location = new System.Drawing.Point(110, 82);
            this.labelDistanceStatus.Name = "labelDistanceStatus";
            this.labelDistanceStatus.Size = new System.Drawing.Size(160, 18);
            this.labelDistanceStatus.TabIndex = 5;
            this.labelDistanceStatus.Text = "";
            // 
            // labelSightCaption
            // 
            this.labelSightCaption.Location = new System.Drawing.Point(12, 106);
            this.labelSightCaption.Name = "labelSightCaption";
            this.labelSightCaption.Size = new System.Drawing.Size(90, 18);
            this.labelSightCaption.TabIndex = 6;
            this.labelSightCaption.Text = "Sight:";
            // 
            // labelSightMode
            // 
            this.labelSightMode.Location = new System.Drawing.Point(110, 106);
            this.labelSightMode.Name = "labelSightMode";
            this.labelSightMode.Size = new System.Drawing.Size(160, 18);
            this.labelSightMode.TabIndex = 7;
            this.labelSightMode.Text = "";
            // 
            // labelTargetCaption
            // 
            this.labelTargetCaption.Location = new System.Drawing.Point(12, 130);
            this.labelTargetCaption.Name = "labelTargetCaption";
            this.labelTargetCaption.Size = new System.Drawing.Size(90, 18);
            this.labelTargetCaption.TabIndex = 8;
            this.labelTargetCaption.Text = "Target:";
            // 
            // labelTargetType
            // 
            this.labelTargetType.Location = new System.Drawing.Point(110, 130);
            this.labelTargetType.Name = "labelTargetType";
            this.labelTargetType.Size = new System.Drawing.Size(160, 18);
            this.labelTargetType.TabIndex = 9;
            this.labelTargetType.Text = "";
            // 
            // buttonToggleMotors
            // 
            this.buttonToggleMotors.Location = new System.Drawing.Point(12, 160);
            this.buttonToggleMotors.Name = "buttonToggleMotors";
            this.buttonToggleMotors.Size = new System.Drawing.Size(125, 25);
            this.buttonToggleMotors.TabIndex = 10;
            this.buttonToggleMotors.Text = "Toggle Motors";
            this.buttonToggleMotors.UseVisualStyleBackColor = true;
            this.buttonToggleMotors.Click += new System.EventHandler(this.buttonToggleMotors_Click);
            // 
            // buttonToggleSight
            // 
            this.buttonToggleSight.Location = new System.Drawing.Point(145, 160);
            this.buttonToggleSight.Name = "buttonToggleSight";
            this.buttonToggleSight.Size = new System.Drawing.Size(125, 25);
            this.buttonToggleSight.TabIndex = 11;
            this.buttonToggleSight.Text = "Toggle Sight";
            this.buttonToggleSight.UseVisualStyleBackColor = true;
            this.buttonToggleSight.Click += new System.EventHandler(this.buttonToggleSight_Click);
            // 
            // comboBoxTarget
            // 
            this.comboBoxTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTarget.Items.AddRange(new object[] {
            "SMR 0.500 in",
            "SMR 0.875 in",
            "SMR 1.500 in",
            "SMM",
            "SixDof"});
            this.comboBoxTarget.Location = new System.Drawing.Point(12, 200);
            this.comboBoxTarget.Name = "comboBoxTarget";
            this.comboBoxTarget.Size = new System.Drawing.Size(125, 22);
            this.comboBoxTarget.TabIndex = 12;
            // 
            // buttonChangeTarget
            // 
            this.buttonChangeTarget.Location = new System.Drawing.Point(145, 198);
            this.buttonChangeTarget.Name = "buttonChangeTarget";
            this.buttonChangeTarget.Size = new System.Drawing.Size(125, 25);
            this.buttonChangeTarget.TabIndex = 13;
            this.buttonChangeTarget.Text = "Change Target";
            this.buttonChangeTarget.UseVisualStyleBackColor = true;
            this.buttonChangeTarget.Click += new System.EventHandler(this.buttonChangeTarget_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 578);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(780, 22);
            this.statusStrip.TabIndex = 6;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel.Text = "Ready";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 600);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBoxStatus);
            this.Controls.Add(this.groupBoxMeasurements);
            this.Controls.Add(this.groupBoxApplications);
            this.Controls.Add(this.groupBoxCommands);
            this.Controls.Add(this.groupBoxConnection);
            this.Controls.Add(this.groupBoxMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Tracker Driver Demo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAzimuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZenith)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAzimuthTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZenithTolerance)).EndInit();
            this.groupBoxMode.ResumeLayout(false);
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxCommands.ResumeLayout(false);
            this.groupBoxApplications.ResumeLayout(false);
            this.groupBoxMeasurements.ResumeLayout(false);
            this.groupBoxStatus.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxMode;
        private System.Windows.Forms.RadioButton radioButtonUIMode;
        private System.Windows.Forms.RadioButton radioButtonWorkerMode;
        private System.Windows.Forms.RadioButton radioButtonListenerMode;
        private System.Windows.Forms.GroupBox groupBoxConnection;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Label labelConnected;
        private System.Windows.Forms.GroupBox groupBoxCommands;
        private System.Windows.Forms.Button buttonCommandSequence;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Button buttonComboSearch;
        private System.Windows.Forms.Label labelAzimuth;
        private System.Windows.Forms.NumericUpDown numericUpDownAzimuth;
        private System.Windows.Forms.Label labelZenith;
        private System.Windows.Forms.NumericUpDown numericUpDownZenith;
        private System.Windows.Forms.Label labelDistance;
        private System.Windows.Forms.NumericUpDown numericUpDownDistance;
        private System.Windows.Forms.Label labelAzimuthTolerance;
        private System.Windows.Forms.NumericUpDown numericUpDownAzimuthTolerance;
        private System.Windows.Forms.Label labelZenithTolerance;
        private System.Windows.Forms.NumericUpDown numericUpDownZenithTolerance;
        private System.Windows.Forms.CheckBox checkBoxSearchIfNeeded;
        private System.Windows.Forms.Button buttonComboSearchValues;
        private System.Windows.Forms.GroupBox groupBoxApplications;
        private System.Windows.Forms.Button buttonAvailableApps;
        private System.Windows.Forms.ComboBox comboBoxAvailableApps;
        private System.Windows.Forms.Button buttonRunApp;
        private System.Windows.Forms.Label labelStartedApps;
        private System.Windows.Forms.ListBox listBoxStartedApps;
        private System.Windows.Forms.Button buttonStopApps;
        private System.Windows.Forms.GroupBox groupBoxMeasurements;
        private System.Windows.Forms.RadioButton radioButtonForeground;
        private System.Windows.Forms.RadioButton radioButtonBackground;
        private System.Windows.Forms.Label labelEventRate;
        private System.Windows.Forms.ComboBox comboBoxEventRate;
        private System.Windows.Forms.CheckBox checkBoxContinuous;
        private System.Windows.Forms.Button buttonStartMeasure;
        private System.Windows.Forms.Button buttonStopMeasure;
        private System.Windows.Forms.Button buttonSixDof;
        private System.Windows.Forms.Label labelSixDof;
        private System.Windows.Forms.ListBox listBoxMeasurements;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Button buttonStartAsync;
        private System.Windows.Forms.Button buttonStopAsync;
        private System.Windows.Forms.Label labelMotorCaption;
        private System.Windows.Forms.Label labelMotorStatus;
        private System.Windows.Forms.Label labelDistanceCaption;
        private System.Windows.Forms.Label labelDistanceStatus;
        private System.Windows.Forms.Label labelSightCaption;
        private System.Windows.Forms.Label labelSightMode;
        private System.Windows.Forms.Label labelTargetCaption;
        private System.Windows.Forms.Label labelTargetType;
        private System.Windows.Forms.Button buttonToggleMotors;
        private System.Windows.Forms.Button buttonToggleSight;
        private System.Windows.Forms.ComboBox comboBoxTarget;
        private System.Windows.Forms.Button buttonChangeTarget;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
    }
}
