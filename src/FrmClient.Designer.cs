namespace ProjectA.ClientHost
{
    partial class FrmClient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmClient));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.cmdDownloadMarket = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.cmdResetActivation = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmdRemoveAlert_B = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cbPinNumber_B = new System.Windows.Forms.CheckBox();
            this.cbOrderID_B = new System.Windows.Forms.CheckBox();
            this.cbEmail_B = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtPinNumber_B = new System.Windows.Forms.TextBox();
            this.txtData1 = new System.Windows.Forms.TextBox();
            this.txtEmail_B = new System.Windows.Forms.TextBox();
            this.txtOrderID_B = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdConnect_B = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdClose_B = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label22 = new System.Windows.Forms.Label();
            this.txtInstallNote_S = new System.Windows.Forms.ComboBox();
            this.txtProductSKUPostfix_S = new System.Windows.Forms.TextBox();
            this.txtProductTrialPeriod_S = new System.Windows.Forms.TextBox();
            this.txtPinNumber_S = new System.Windows.Forms.TextBox();
            this.txtMultipleSKUs_S = new System.Windows.Forms.TextBox();
            this.txtProductFilePath_S = new System.Windows.Forms.TextBox();
            this.txtProductActivation_S = new System.Windows.Forms.TextBox();
            this.txtProductVersion_S = new System.Windows.Forms.TextBox();
            this.txtProductSKU_S = new System.Windows.Forms.TextBox();
            this.txtProductName_S = new System.Windows.Forms.TextBox();
            this.txtEmail_S = new System.Windows.Forms.TextBox();
            this.txtSellerID_S = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.cmdOpenFile_S = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdConnect_S = new System.Windows.Forms.Button();
            this.cmdRegisterProduct_S = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdClose_S = new System.Windows.Forms.Button();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.label31 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.listView2 = new System.Windows.Forms.ListView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.listView1 = new System.Windows.Forms.ListView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listMessages = new System.Windows.Forms.ListBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listLog = new System.Windows.Forms.ListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.tabPage6.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1179, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(181, 51);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage10);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(1377, 212);
            this.tabControl2.TabIndex = 16;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.pictureBox1);
            this.tabPage4.Controls.Add(this.cmdDownloadMarket);
            this.tabPage4.Controls.Add(this.progressBar1);
            this.tabPage4.Controls.Add(this.cmdResetActivation);
            this.tabPage4.Controls.Add(this.label18);
            this.tabPage4.Controls.Add(this.label14);
            this.tabPage4.Controls.Add(this.cmdRemoveAlert_B);
            this.tabPage4.Controls.Add(this.checkBox1);
            this.tabPage4.Controls.Add(this.cbPinNumber_B);
            this.tabPage4.Controls.Add(this.cbOrderID_B);
            this.tabPage4.Controls.Add(this.cbEmail_B);
            this.tabPage4.Controls.Add(this.label29);
            this.tabPage4.Controls.Add(this.label28);
            this.tabPage4.Controls.Add(this.label25);
            this.tabPage4.Controls.Add(this.txtPinNumber_B);
            this.tabPage4.Controls.Add(this.txtData1);
            this.tabPage4.Controls.Add(this.txtEmail_B);
            this.tabPage4.Controls.Add(this.txtOrderID_B);
            this.tabPage4.Controls.Add(this.label24);
            this.tabPage4.Controls.Add(this.label15);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this.cmdConnect_B);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Controls.Add(this.cmdClose_B);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1369, 186);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "User Login";
            // 
            // cmdDownloadMarket
            // 
            this.cmdDownloadMarket.Location = new System.Drawing.Point(868, 106);
            this.cmdDownloadMarket.Name = "cmdDownloadMarket";
            this.cmdDownloadMarket.Size = new System.Drawing.Size(233, 23);
            this.cmdDownloadMarket.TabIndex = 37;
            this.cmdDownloadMarket.Text = "Refresh MetaTrader Store";
            this.cmdDownloadMarket.UseVisualStyleBackColor = true;
            this.cmdDownloadMarket.Click += new System.EventHandler(this.cmdDownloadMarket_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(1126, 153);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(234, 18);
            this.progressBar1.TabIndex = 7;
            // 
            // cmdResetActivation
            // 
            this.cmdResetActivation.Location = new System.Drawing.Point(1125, 106);
            this.cmdResetActivation.Name = "cmdResetActivation";
            this.cmdResetActivation.Size = new System.Drawing.Size(146, 23);
            this.cmdResetActivation.TabIndex = 20;
            this.cmdResetActivation.Text = "Reset Installation";
            this.cmdResetActivation.UseVisualStyleBackColor = true;
            this.cmdResetActivation.Click += new System.EventHandler(this.cmdResetActivation_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(7, 166);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(840, 12);
            this.label18.TabIndex = 36;
            this.label18.Text = "To install product, click Log In >> Choose Product to install in Your Paid Product" +
                " Tab >> Click Install Product >> Click Download Product  >> Done";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(1024, 157);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 12);
            this.label14.TabIndex = 17;
            this.label14.Text = "Task Progress:";
            // 
            // cmdRemoveAlert_B
            // 
            this.cmdRemoveAlert_B.Location = new System.Drawing.Point(701, 106);
            this.cmdRemoveAlert_B.Name = "cmdRemoveAlert_B";
            this.cmdRemoveAlert_B.Size = new System.Drawing.Size(146, 23);
            this.cmdRemoveAlert_B.TabIndex = 26;
            this.cmdRemoveAlert_B.Text = "Remove Alert";
            this.cmdRemoveAlert_B.UseVisualStyleBackColor = true;
            this.cmdRemoveAlert_B.Click += new System.EventHandler(this.cmdRemoveAlert_B_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(1279, 111);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(79, 16);
            this.checkBox1.TabIndex = 24;
            this.checkBox1.Text = "Instructed";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // cbPinNumber_B
            // 
            this.cbPinNumber_B.AutoSize = true;
            this.cbPinNumber_B.Location = new System.Drawing.Point(432, 60);
            this.cbPinNumber_B.Name = "cbPinNumber_B";
            this.cbPinNumber_B.Size = new System.Drawing.Size(48, 16);
            this.cbPinNumber_B.TabIndex = 30;
            this.cbPinNumber_B.Text = "hide";
            this.cbPinNumber_B.UseVisualStyleBackColor = true;
            this.cbPinNumber_B.CheckedChanged += new System.EventHandler(this.cbPinNumber_B_CheckedChanged);
            // 
            // cbOrderID_B
            // 
            this.cbOrderID_B.AutoSize = true;
            this.cbOrderID_B.Location = new System.Drawing.Point(432, 37);
            this.cbOrderID_B.Name = "cbOrderID_B";
            this.cbOrderID_B.Size = new System.Drawing.Size(48, 16);
            this.cbOrderID_B.TabIndex = 29;
            this.cbOrderID_B.Text = "hide";
            this.cbOrderID_B.UseVisualStyleBackColor = true;
            this.cbOrderID_B.CheckedChanged += new System.EventHandler(this.cbOrderID_B_CheckedChanged);
            // 
            // cbEmail_B
            // 
            this.cbEmail_B.AutoSize = true;
            this.cbEmail_B.Location = new System.Drawing.Point(432, 13);
            this.cbEmail_B.Name = "cbEmail_B";
            this.cbEmail_B.Size = new System.Drawing.Size(48, 16);
            this.cbEmail_B.TabIndex = 28;
            this.cbEmail_B.Text = "hide";
            this.cbEmail_B.UseVisualStyleBackColor = true;
            this.cbEmail_B.CheckedChanged += new System.EventHandler(this.cbEmail_B_CheckedChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(7, 148);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(943, 12);
            this.label29.TabIndex = 27;
            this.label29.Text = "After purchase, your license is live and usable within one hour. After one hour, i" +
                "f you  can not use product, contact at customer.support@helpdesk.example";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(496, 78);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(665, 12);
            this.label28.TabIndex = 26;
            this.label28.Text = "Keep your PIN number safe. You need the PIN number to login in the future. For free" +
                " user, leave this PIN box empty.";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(492, 60);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(626, 12);
            this.label25.TabIndex = 25;
            this.label25.Text = "(For first time, choose any 5 digit number you like. From second time, use the sa" +
                "me 5 digit number to log in.)";
            // 
            // txtPinNumber_B
            // 
            this.txtPinNumber_B.Location = new System.Drawing.Point(161, 57);
            this.txtPinNumber_B.Name = "txtPinNumber_B";
            this.txtPinNumber_B.Size = new System.Drawing.Size(255, 21);
            this.txtPinNumber_B.TabIndex = 24;
            // 
            // txtData1
            // 
            this.txtData1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtData1.Location = new System.Drawing.Point(1202, 31);
            this.txtData1.Name = "txtData1";
            this.txtData1.ReadOnly = true;
            this.txtData1.Size = new System.Drawing.Size(144, 21);
            this.txtData1.TabIndex = 10;
            // 
            // txtEmail_B
            // 
            this.txtEmail_B.Location = new System.Drawing.Point(161, 9);
            this.txtEmail_B.Name = "txtEmail_B";
            this.txtEmail_B.Size = new System.Drawing.Size(255, 21);
            this.txtEmail_B.TabIndex = 2;
            // 
            // txtOrderID_B
            // 
            this.txtOrderID_B.Location = new System.Drawing.Point(161, 33);
            this.txtOrderID_B.Name = "txtOrderID_B";
            this.txtOrderID_B.Size = new System.Drawing.Size(255, 21);
            this.txtOrderID_B.TabIndex = 4;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(20, 60);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(122, 12);
            this.label24.TabIndex = 23;
            this.label24.Text = "Secure PIN Number:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(1198, 12);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(107, 12);
            this.label15.TabIndex = 16;
            this.label15.Text = "Selected License:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(492, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(413, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "(Enter Email Address used for payment or for Free User, leave it empty)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(492, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(561, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "(Enter Order ID to track Paid Products or Enter 00000 for Free User who never bou" +
                "ght our products)";
            // 
            // cmdConnect_B
            // 
            this.cmdConnect_B.BackColor = System.Drawing.Color.Goldenrod;
            this.cmdConnect_B.Location = new System.Drawing.Point(7, 106);
            this.cmdConnect_B.Name = "cmdConnect_B";
            this.cmdConnect_B.Size = new System.Drawing.Size(146, 23);
            this.cmdConnect_B.TabIndex = 0;
            this.cmdConnect_B.Text = "Log In";
            this.cmdConnect_B.UseVisualStyleBackColor = false;
            this.cmdConnect_B.Click += new System.EventHandler(this.cmdConnect_B_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "User Email:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "Order ID:";
            // 
            // cmdClose_B
            // 
            this.cmdClose_B.Enabled = false;
            this.cmdClose_B.Location = new System.Drawing.Point(177, 106);
            this.cmdClose_B.Name = "cmdClose_B";
            this.cmdClose_B.Size = new System.Drawing.Size(146, 23);
            this.cmdClose_B.TabIndex = 5;
            this.cmdClose_B.Text = "Log Off";
            this.cmdClose_B.Click += new System.EventHandler(this.cmdClose_B_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.Controls.Add(this.label22);
            this.tabPage5.Controls.Add(this.txtInstallNote_S);
            this.tabPage5.Controls.Add(this.txtProductSKUPostfix_S);
            this.tabPage5.Controls.Add(this.txtProductTrialPeriod_S);
            this.tabPage5.Controls.Add(this.txtPinNumber_S);
            this.tabPage5.Controls.Add(this.txtMultipleSKUs_S);
            this.tabPage5.Controls.Add(this.txtProductFilePath_S);
            this.tabPage5.Controls.Add(this.txtProductActivation_S);
            this.tabPage5.Controls.Add(this.txtProductVersion_S);
            this.tabPage5.Controls.Add(this.txtProductSKU_S);
            this.tabPage5.Controls.Add(this.txtProductName_S);
            this.tabPage5.Controls.Add(this.txtEmail_S);
            this.tabPage5.Controls.Add(this.txtSellerID_S);
            this.tabPage5.Controls.Add(this.label33);
            this.tabPage5.Controls.Add(this.label32);
            this.tabPage5.Controls.Add(this.label27);
            this.tabPage5.Controls.Add(this.label26);
            this.tabPage5.Controls.Add(this.label21);
            this.tabPage5.Controls.Add(this.label20);
            this.tabPage5.Controls.Add(this.radioButton2);
            this.tabPage5.Controls.Add(this.radioButton1);
            this.tabPage5.Controls.Add(this.cmdOpenFile_S);
            this.tabPage5.Controls.Add(this.label13);
            this.tabPage5.Controls.Add(this.label12);
            this.tabPage5.Controls.Add(this.label11);
            this.tabPage5.Controls.Add(this.label10);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.label5);
            this.tabPage5.Controls.Add(this.label6);
            this.tabPage5.Controls.Add(this.cmdConnect_S);
            this.tabPage5.Controls.Add(this.cmdRegisterProduct_S);
            this.tabPage5.Controls.Add(this.label7);
            this.tabPage5.Controls.Add(this.label8);
            this.tabPage5.Controls.Add(this.cmdClose_S);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(1369, 186);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "Seller";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(805, 123);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(72, 12);
            this.label22.TabIndex = 50;
            this.label22.Text = "Install Note:";
            // 
            // txtInstallNote_S
            // 
            this.txtInstallNote_S.FormattingEnabled = true;
            this.txtInstallNote_S.Location = new System.Drawing.Point(892, 119);
            this.txtInstallNote_S.Name = "txtInstallNote_S";
            this.txtInstallNote_S.Size = new System.Drawing.Size(128, 20);
            this.txtInstallNote_S.TabIndex = 49;
            // 
            // txtProductSKUPostfix_S
            // 
            this.txtProductSKUPostfix_S.Location = new System.Drawing.Point(603, 120);
            this.txtProductSKUPostfix_S.Name = "txtProductSKUPostfix_S";
            this.txtProductSKUPostfix_S.Size = new System.Drawing.Size(128, 21);
            this.txtProductSKUPostfix_S.TabIndex = 48;
            // 
            // txtProductTrialPeriod_S
            // 
            this.txtProductTrialPeriod_S.Location = new System.Drawing.Point(892, 92);
            this.txtProductTrialPeriod_S.Name = "txtProductTrialPeriod_S";
            this.txtProductTrialPeriod_S.Size = new System.Drawing.Size(128, 21);
            this.txtProductTrialPeriod_S.TabIndex = 45;
            // 
            // txtPinNumber_S
            // 
            this.txtPinNumber_S.Location = new System.Drawing.Point(169, 59);
            this.txtPinNumber_S.Name = "txtPinNumber_S";
            this.txtPinNumber_S.Size = new System.Drawing.Size(255, 21);
            this.txtPinNumber_S.TabIndex = 43;
            // 
            // txtMultipleSKUs_S
            // 
            this.txtMultipleSKUs_S.Location = new System.Drawing.Point(163, 171);
            this.txtMultipleSKUs_S.Name = "txtMultipleSKUs_S";
            this.txtMultipleSKUs_S.Size = new System.Drawing.Size(489, 21);
            this.txtMultipleSKUs_S.TabIndex = 40;
            // 
            // txtProductFilePath_S
            // 
            this.txtProductFilePath_S.Location = new System.Drawing.Point(163, 144);
            this.txtProductFilePath_S.Name = "txtProductFilePath_S";
            this.txtProductFilePath_S.Size = new System.Drawing.Size(857, 21);
            this.txtProductFilePath_S.TabIndex = 35;
            // 
            // txtProductActivation_S
            // 
            this.txtProductActivation_S.Location = new System.Drawing.Point(1153, 92);
            this.txtProductActivation_S.Name = "txtProductActivation_S";
            this.txtProductActivation_S.Size = new System.Drawing.Size(86, 21);
            this.txtProductActivation_S.TabIndex = 33;
            // 
            // txtProductVersion_S
            // 
            this.txtProductVersion_S.Location = new System.Drawing.Point(603, 92);
            this.txtProductVersion_S.Name = "txtProductVersion_S";
            this.txtProductVersion_S.Size = new System.Drawing.Size(128, 21);
            this.txtProductVersion_S.TabIndex = 31;
            // 
            // txtProductSKU_S
            // 
            this.txtProductSKU_S.Location = new System.Drawing.Point(163, 120);
            this.txtProductSKU_S.Name = "txtProductSKU_S";
            this.txtProductSKU_S.Size = new System.Drawing.Size(303, 21);
            this.txtProductSKU_S.TabIndex = 29;
            // 
            // txtProductName_S
            // 
            this.txtProductName_S.Location = new System.Drawing.Point(163, 93);
            this.txtProductName_S.Name = "txtProductName_S";
            this.txtProductName_S.Size = new System.Drawing.Size(303, 21);
            this.txtProductName_S.TabIndex = 27;
            // 
            // txtEmail_S
            // 
            this.txtEmail_S.Location = new System.Drawing.Point(169, 11);
            this.txtEmail_S.Name = "txtEmail_S";
            this.txtEmail_S.Size = new System.Drawing.Size(255, 21);
            this.txtEmail_S.TabIndex = 18;
            // 
            // txtSellerID_S
            // 
            this.txtSellerID_S.Location = new System.Drawing.Point(169, 35);
            this.txtSellerID_S.Name = "txtSellerID_S";
            this.txtSellerID_S.Size = new System.Drawing.Size(255, 21);
            this.txtSellerID_S.TabIndex = 20;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(510, 123);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(75, 12);
            this.label33.TabIndex = 47;
            this.label33.Text = "SKU Postfix:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(761, 96);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(121, 12);
            this.label32.TabIndex = 46;
            this.label32.Text = "Trial Period in Days:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(432, 62);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(598, 12);
            this.label27.TabIndex = 44;
            this.label27.Text = "(For first time choose your own 5 digit number, from second time, use the same 5" +
                " digit number to log in)";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(24, 62);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(122, 12);
            this.label26.TabIndex = 42;
            this.label26.Text = "Secure PIN Number:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(665, 174);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(220, 12);
            this.label21.TabIndex = 41;
            this.label21.Text = "(|= separator, e.g. SKU1|SKU2|SKU3)";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(24, 174);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(108, 12);
            this.label20.TabIndex = 39;
            this.label20.Text = "SKUs of Prodcuts:";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(1044, 174);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(295, 16);
            this.radioButton2.TabIndex = 38;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Package Deal (Multiple Products <= 7 Products)";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(892, 174);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(105, 16);
            this.radioButton1.TabIndex = 37;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Single Product";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // cmdOpenFile_S
            // 
            this.cmdOpenFile_S.Location = new System.Drawing.Point(1044, 141);
            this.cmdOpenFile_S.Name = "cmdOpenFile_S";
            this.cmdOpenFile_S.Size = new System.Drawing.Size(140, 23);
            this.cmdOpenFile_S.TabIndex = 36;
            this.cmdOpenFile_S.Text = "Add File";
            this.cmdOpenFile_S.UseVisualStyleBackColor = true;
            this.cmdOpenFile_S.Click += new System.EventHandler(this.cmdOpenFile_S_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(24, 147);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(76, 12);
            this.label13.TabIndex = 34;
            this.label13.Text = "Product File:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(1041, 95);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(95, 12);
            this.label12.TabIndex = 32;
            this.label12.Text = "Total Activation:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(491, 95);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(97, 12);
            this.label11.TabIndex = 30;
            this.label11.Text = "Current Version:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 123);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 12);
            this.label10.TabIndex = 28;
            this.label10.Text = "Official SKU:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(24, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(132, 12);
            this.label9.TabIndex = 26;
            this.label9.Text = "Official Product Name:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(432, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(234, 12);
            this.label5.TabIndex = 25;
            this.label5.Text = "(Enter Email Address used for payment)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(432, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(224, 12);
            this.label6.TabIndex = 24;
            this.label6.Text = "(Enter Your Seller ID received from us)";
            // 
            // cmdConnect_S
            // 
            this.cmdConnect_S.BackColor = System.Drawing.Color.Cyan;
            this.cmdConnect_S.Location = new System.Drawing.Point(805, 6);
            this.cmdConnect_S.Name = "cmdConnect_S";
            this.cmdConnect_S.Size = new System.Drawing.Size(146, 23);
            this.cmdConnect_S.TabIndex = 16;
            this.cmdConnect_S.Text = "&Connect";
            this.cmdConnect_S.UseVisualStyleBackColor = false;
            this.cmdConnect_S.Click += new System.EventHandler(this.cmdConnect_S_Click);
            // 
            // cmdRegisterProduct_S
            // 
            this.cmdRegisterProduct_S.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdRegisterProduct_S.Location = new System.Drawing.Point(1203, 141);
            this.cmdRegisterProduct_S.Name = "cmdRegisterProduct_S";
            this.cmdRegisterProduct_S.Size = new System.Drawing.Size(140, 23);
            this.cmdRegisterProduct_S.TabIndex = 22;
            this.cmdRegisterProduct_S.Text = "Register Product";
            this.cmdRegisterProduct_S.Click += new System.EventHandler(this.cmdRegisterProduct_S_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(24, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 15);
            this.label7.TabIndex = 17;
            this.label7.Text = "User Email:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(24, 38);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(105, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "Seller ID:";
            // 
            // cmdClose_S
            // 
            this.cmdClose_S.Enabled = false;
            this.cmdClose_S.Location = new System.Drawing.Point(982, 6);
            this.cmdClose_S.Name = "cmdClose_S";
            this.cmdClose_S.Size = new System.Drawing.Size(146, 23);
            this.cmdClose_S.TabIndex = 21;
            this.cmdClose_S.Text = "C&lose";
            this.cmdClose_S.Click += new System.EventHandler(this.cmdClose_S_Click);
            // 
            // tabPage10
            // 
            this.tabPage10.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage10.Controls.Add(this.dataGridView2);
            this.tabPage10.Controls.Add(this.label31);
            this.tabPage10.Controls.Add(this.dataGridView1);
            this.tabPage10.Controls.Add(this.textBox1);
            this.tabPage10.Controls.Add(this.textBox3);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(1369, 186);
            this.tabPage10.TabIndex = 3;
            this.tabPage10.Text = "World Trading Hours";
            // 
            // dataGridView2
            // 
            this.dataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView2.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(9, 56);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(1226, 156);
            this.dataGridView2.TabIndex = 8;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(437, 8);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(637, 12);
            this.label31.TabIndex = 13;
            this.label31.Text = "This World Trading Clocks are Updated in Every 10 Seconds (It Tries to Save Some " +
                "Computational Resources).";
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(9, 30);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1226, 24);
            this.dataGridView1.TabIndex = 6;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Menu;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(9, 8);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(167, 14);
            this.textBox1.TabIndex = 7;
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.Menu;
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Location = new System.Drawing.Point(209, 8);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(246, 14);
            this.textBox3.TabIndex = 10;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(2, 2);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.tabControl2);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer3.Size = new System.Drawing.Size(1377, 754);
            this.splitContainer3.SplitterDistance = 212;
            this.splitContainer3.TabIndex = 17;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.dataGridView3);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(1369, 512);
            this.tabPage7.TabIndex = 4;
            this.tabPage7.Text = "MetaTrader Store";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.AllowUserToResizeRows = false;
            this.dataGridView3.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView3.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridView3.Location = new System.Drawing.Point(3, 3);
            this.dataGridView3.MultiSelect = false;
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView3.Size = new System.Drawing.Size(1363, 506);
            this.dataGridView3.TabIndex = 1;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.listView2);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(1369, 512);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "Product List";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // listView2
            // 
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.Location = new System.Drawing.Point(3, 3);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(1363, 506);
            this.listView2.TabIndex = 0;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.listView1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1369, 512);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Your Paid Product ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(1363, 506);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listMessages);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1369, 512);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Messages";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listMessages
            // 
            this.listMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listMessages.FormattingEnabled = true;
            this.listMessages.ItemHeight = 12;
            this.listMessages.Location = new System.Drawing.Point(3, 3);
            this.listMessages.Name = "listMessages";
            this.listMessages.Size = new System.Drawing.Size(1363, 506);
            this.listMessages.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listLog);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1369, 512);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Journal";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listLog
            // 
            this.listLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLog.FormattingEnabled = true;
            this.listLog.ItemHeight = 12;
            this.listLog.Location = new System.Drawing.Point(3, 3);
            this.listLog.Name = "listLog";
            this.listLog.Size = new System.Drawing.Size(1363, 506);
            this.listLog.TabIndex = 10;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1377, 538);
            this.tabControl1.TabIndex = 11;
            // 
            // FrmClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1381, 758);
            this.Controls.Add(this.splitContainer3);
            this.Name = "FrmClient";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Trading Investment Helper ( DotNet FrameWork 4.52 Required)";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage10.ResumeLayout(false);
            this.tabPage10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button cmdDownloadMarket;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button cmdResetActivation;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button cmdRemoveAlert_B;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox cbPinNumber_B;
        private System.Windows.Forms.CheckBox cbOrderID_B;
        private System.Windows.Forms.CheckBox cbEmail_B;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtPinNumber_B;
        public System.Windows.Forms.TextBox txtData1;
        private System.Windows.Forms.TextBox txtEmail_B;
        private System.Windows.Forms.TextBox txtOrderID_B;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdConnect_B;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdClose_B;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox txtInstallNote_S;
        private System.Windows.Forms.TextBox txtProductSKUPostfix_S;
        private System.Windows.Forms.TextBox txtProductTrialPeriod_S;
        private System.Windows.Forms.TextBox txtPinNumber_S;
        private System.Windows.Forms.TextBox txtMultipleSKUs_S;
        private System.Windows.Forms.TextBox txtProductFilePath_S;
        private System.Windows.Forms.TextBox txtProductActivation_S;
        private System.Windows.Forms.TextBox txtProductVersion_S;
        private System.Windows.Forms.TextBox txtProductSKU_S;
        private System.Windows.Forms.TextBox txtProductName_S;
        private System.Windows.Forms.TextBox txtEmail_S;
        private System.Windows.Forms.TextBox txtSellerID_S;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button cmdOpenFile_S;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdConnect_S;
        private System.Windows.Forms.Button cmdRegisterProduct_S;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button cmdClose_S;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListBox listLog;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListBox listMessages;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.DataGridView dataGridView3;
    }
}
