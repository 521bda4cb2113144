/*
 * Runs the client form of a license and product-delivery service. Buyer and seller log-ins open a
 * TCP connection through terminalClient and send comma-separated command strings ending in End,
 * and terminalClient_MessageRecived reacts to each server reply by choosing branches on
 * case-insensitive keywords. License replies fill a set of index-aligned lists and listView1, and
 * a catalog CSV fills dataGridView3 with its own parallel lists. A right-click on either view
 * writes the chosen product into txtData1 and sets the trial fields that the install and download
 * handlers check before sending. A download reply starts an asynchronous web download whose
 * completion handler unzips the file into productFolderPath and copies its parts into the MQL4 and
 * MQL5 subfolders of each terminal data folder, while a world-trading-hours grid built from
 * TimeLine.txt is repainted by a ten-second timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.IO;
using System.IO.Compression;


using Communication.Sockets.Core;
using Communication.Sockets.Core.Client;
using ProjectA.ClientHost.Properties;


namespace ProjectA.ClientHost
{
    public partial class FrmClient : Form
    {
        #region field

        /// <summary>
        /// Gates two things in the shown code: the constructor creates the file logger only when
        /// this is false, and the serverinfo branch reads the gifted-coin count only when it is
        /// true. The CAF message box in the cancel branch also shows only when it is false.
        /// </summary>
        private bool isConnected = true;
        /// <summary>
        /// When true, the constructor removes the Seller tab and the Product List tab by their
        /// captions, so seller registration cannot be reached from the UI.
        /// </summary>
        private bool save_value_local = true;
        /// <summary>
        /// Relative name, so it resolves against the process working directory; when the logger is
        /// enabled, any existing file is deleted first so each run starts a fresh log.
        /// </summary>
        private string logFileName = "ClientLog.txt";
        private SimpleLogger logger = null;

        /// <summary>
        /// Shown in the window title and sent after the TV marker in the LogonBuyer message.
        /// </summary>
        private double localVersionNumber = 3.9;
        private ClientTerminal terminalClient = new ClientTerminal();
        /// <summary>
        /// Replaced by the server's tick value in the serverinfo branch; the cancel, activation and
        /// download branches declare locals with the same name and leave this field alone.
        /// </summary>
        private DateTime expireTime = new DateTime(1);
        /// <summary>
        /// These five strings are filled from positions 2, 3, 7 and 8 of a serverinfo reply;
        /// marketInfoAddress is the plain concatenation of folder and file, and
        /// LoadMarketInfo("True") downloads from it, so before a serverinfo reply arrives it is
        /// empty.
        /// </summary>
        private string serverIpAddress = "";
        private string serverPortNumber = "";
        private string downloadFolderPath = "";
        private string marketInfoAddress = "";
        private string downloadFilePath = "";

        //For Account Access
        private int invalidLogOnTrial = 0;
        /// <summary>
        /// Limit for invalidLogOnTrial: each logonbuyer,fail reply adds one, and at the fifth
        /// failure the email, order ID and PIN boxes are disabled. Only the fail branch increments
        /// the counter.
        /// </summary>
        private int inValidAccessTrial = 5;

        /// <summary>
        /// Header-less CSV tables read at startup, so their columns are Column0 (order ID) and
        /// Column1 (SKU). userOrderInfo1 is searched to decide whether a product is installed on
        /// this machine; free trials are looked up with order ID 00000. userOrderInfo2 lists orders
        /// already reported as bad and grows in memory in CheckPaidUserOrderIDCanNotFound. Either
        /// table may be null, and FindText2D returns -2 for null.
        /// </summary>
        private DataTable userOrderInfo1 = null;
        private DataTable userOrderInfo2 = null;

        /// <summary>
        /// Set true only after InitTradingHours finishes without an exception; OnTimedEvent checks
        /// it before touching the time grids.
        /// </summary>
        private bool save_time_good = false;

        //For Download Control
        private string localRoamingData1FilePath = "";
        /// <summary>
        /// Identity values filled by GetLocalInfoFromFile and copied into the LogonBuyer, Activate,
        /// UserTrial, Download and CancelAct messages; they are sent as plain comma-separated text.
        /// </summary>
        private string localComputerNetBIOSName = "";
        private string localMachineGUID = "";
        private string localMacAddress = "";
        /// <summary>
        /// Holds a value only on the run that first creates the system file; later runs do not read
        /// it back, so it stays at tick 0.
        /// </summary>
        private DateTime localSystemInstallationTime = new DateTime(0);

        /// <summary>
        /// Set only by a logonbuyer,success reply that arrives after a serverinfo reply judged
        /// time-valid; cmdActivate_B_Click and cmdProductDownload_B_Click refuse to act while it is
        /// false.
        /// </summary>
        private bool userLoggedIn = false;
        /// <summary>
        /// Result of the clock check in the serverinfo branch: the server time must be within two
        /// days of the local clock. It gates whether a successful log-in sets userLoggedIn.
        /// </summary>
        private bool isServerTimeValid = false;
        /// <summary>
        /// Set true by the catalog right-click for rows whose price is 0 and reset to false by
        /// listView1 selection; cmdActivate_B_Click refuses to send while it is true.
        /// </summary>
        private bool is_available = false;
        /// <summary>
        /// Marks where the current txtData1 came from: true after a catalog right-click, false
        /// after a listView1 selection. It makes cmdActivate_B_Click send UserTrial instead of
        /// Activate.
        /// </summary>
        private bool is_free_trial = false;
        /// <summary>
        /// Trial counters read by the install and download guards. A catalog row sets them to 1/1
        /// (trial already installed), 0/1 (trial available) or 0/0 (no trial). A listView1 row
        /// parses them from hidden subitems 4 and 5, and a failed parse leaves 0. The guards stop
        /// when the max is 0 or below, or when the period exceeds the max.
        /// </summary>
        private int available_free_trial_period = -1;
        private int free_trial_period_max = -1;
        /// <summary>
        /// Install-type text of the last selected product; wc_DownloadFileCompleted reads it when
        /// the download ends to pick the target folders, so changing the selection during a
        /// download changes where the files go.
        /// </summary>
        private string localInstallNote = "";
        /// <summary>
        /// Sent in the LogonBuyer message after the LT, GMT and LL markers; InitTradingHours fills
        /// the time and offset strings, and the location stays unknown in the shown code.
        /// </summary>
        private string localLocation = "unknown";
        private string localTime = "";
        private string localGMTOffset = "";

        //Market List
        private List<string> marketProductNameList;
        /// <summary>
        /// Catalog lists kept index-aligned: LoadMarketInfo appends one entry to each for every
        /// accepted catalog row, and ClearDataGridView recreates them all. Lookups go by SKU
        /// through GetIndexByValueInAList because sorting the grid breaks row-to-index order.
        /// </summary>
        private List<string> marketProductSKUList;
        private List<string> marketProductURLList;
        private List<string> marketCategoryList;
        private List<double> productFeeList;
        private List<int> marketRequiredCoinList;
        private List<bool> marketInstalledList;

        //Paid Product List
        private List<string> userOrderIDList = null;
        /// <summary>
        /// Paid-license lists that must stay the same length: addItemToInstalledList appends to all
        /// of them together for each license record whose date parses. cmdConnect_B_Click and
        /// InitAvailableListView recreate them, and CheckPaidUserOrderIDCanNotFound walks them by
        /// shared index.
        /// </summary>
        private List<string> productNameList;
        private List<string> productSKUList;
        private List<DateTime> purchaseDateList;
        private List<DateTime> expirationDateList;
        private List<string> userOrderInfoList;
        private List<int> totalActivationList;
        private List<int> usedActivationList;
        private List<double> productVersionNumberList;
        private List<bool> isInstalledOnThisComputerList;
        private List<string> installNoteList;
        private List<string> productSKUPostFixDifferentiationList;

        //Seller Product List
        private List<DateTime> workProductUploadTimeInTicksList;
        /// <summary>
        /// Seller product lists, allocated in InitSellerWorkListView; cmdConnect_S_Click recreates
        /// six of the eight.
        /// </summary>
        private List<string> workProductNameList;
        private List<string> workProductSKUList;
        private List<int> workProductActivationCountList;
        private List<double> workProductVersionList;
        private List<int> workFreeTrialPeriodMaxList;
        private List<string> workInclusiveSKUsList;
        private List<string> workInclusiveProductNamesList;

        //World Trading Hours
        private int dataGridViewHeaderCellWidth = 280;
        /// <summary>
        /// Hours part of the local UTC offset, used by AddTradingHours to shift each market's
        /// session into local columns.
        /// </summary>
        private int timeOffsetInHour;
        /// <summary>
        /// Number of cells per hour, so each cell of dataGridView2 is 60/4 = 15 minutes and the day
        /// has 24*4 = 96 cells.
        /// </summary>
        private int intervalMinitePerHour = 4;
        /// <summary>
        /// width1 is the width of one hour column in dataGridView1 (four 15-minute cells), which
        /// keeps the hour headers aligned over dataGridView2. With the designer width of 1226:
        /// (1226-280)/96 = 9 px per cell and 36 px per hour.
        /// </summary>
        private int width1;
        private int cellWidthOfEachColumnInDataGridView1andView2;
        private int cellHeight1;
        private int cellHeight2;
        #endregion

        /// <summary>
        /// Builds the whole form state in one pass. Any exception is shown in a message box and
        /// construction continues with whatever was set before the failure.
        /// </summary>
        public FrmClient()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

                InitializeComponent();
                this.Text = "Trading Investment Helper to Install MetaTrader Products (Version: " + localVersionNumber + ", Dotnet Framework 4.52 Required)";

                // isConnected starts true, so this block runs only if that initial value is
                // changed.
                if (isConnected == false)
                {
                    if (System.IO.File.Exists(logFileName)) { System.IO.File.Delete(logFileName); }
                    logger = new SimpleLogger(true, logFileName);
                    logger.Trace("Logger Started.");
                }

                //Event For Scoket Connection
                terminalClient.Connected += new TCPTerminal_ConnectDel(terminalClient_Connected);
                // The three socket handlers are attached once here, before either log-in button
                // can call Connect, so the first reply already has a handler.
                terminalClient.Disconncted += new TCPTerminal_DisconnectDel(terminalClient_Disconncted);
                terminalClient.MessageRecived += new TCPTerminal_MessageRecivedDel(terminalClient_MessageRecived);

                //Create Table and Tab View
                InitAvailableListView();
                // InitAvailableListView, just above, also allocates the paid-license lists, so a
                // reset before any log-in walks empty lists instead of null ones.
                InitSellerWorkListView();
                GlobalVariable.SetClientFolder();

                // The native check returns 0, 1 or 2 for the local data folder state; any other
                // value is not logged.
                int result = NativeMethods.vmCheckAppDataFolder_(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData));
                if (result == 0)
                {
                    LogMessageToListBox(listLog, "Local Data Folder Not found (Code = 0)");
                }
                else if (result == 1)
                {
                    LogMessageToListBox(listLog, "Local Data Folder found but not match (Code = 1)");
                }
                else if (result == 2)
                {
                    LogMessageToListBox(listLog, "Local Data Folder found and match (Code = 2)");
                }

                //Logging
                double version = NativeMethods.vmGetVersionNumber_();
                // A positive return from either native call means the matching order-info CSV
                // exists and is loaded below.
                int rOrderID1 = NativeMethods.vmGetActivationFile1_();
                int rOrderID2 = NativeMethods.vmGetActivationFile2_();
                LogMessageToListBox(listLog, "vmProduct.dll Version: " + version + ", User Order Info 1:" + rOrderID1 + ", User Order Info 2:" + rOrderID2);

                // Read without a header, so the columns are Column0 and Column1; a read error
                // shows a message and leaves the field null, which FindText2D tolerates by
                // returning -2.
                if (rOrderID1 > 0) { userOrderInfo1 = ReadCsvToDataTable(GlobalVariable.userOrderInfoPath1, false); }
                if (rOrderID2 > 0) { userOrderInfo2 = ReadCsvToDataTable(GlobalVariable.userOrderInfoPath2, false); }

                //Load user information
                if (File.Exists(GlobalVariable.userInfoFilePath))
                {
                    // Restores the last saved buyer and seller fields into the text boxes; the
                    // file is written after a serverinfo reply for non-free users.
                    LoadUserDefaultInfoFromFile(GlobalVariable.userInfoFilePath);
                }

                //Prepare installation folder
                GlobalVariable.productFolderPath = Application.StartupPath + @"\ProductFolder\";
                // The product folder path ends in a backslash because later code appends file
                // names directly, for example TimeLine.txt, the two library DLLs and downloaded
                // zip names.
                GlobalVariable.CheckProductFolder(GlobalVariable.productFolderPath);
                GlobalVariable.CheckCreateAppDataFolder(GlobalVariable.appDataFolderPath);

                // Must run before GetLocalInfoFromFile, which reads the system file this call
                // creates on first run.
                CheckCreateSystemInstalledTime(GlobalVariable.systemFilePath);
                GetLocalInfoFromFile();

                // These buttons start disabled and are enabled by server replies: download by a
                // time-valid serverinfo, remove-alert by log-in or license replies, and register
                // by serverinfo.
                cmdRemoveAlert_B.Enabled = false;
                cmdRegisterProduct_S.Enabled = false;
                cmdDownloadMarket.Enabled = false;
                cmdResetActivation.Enabled = true;

                if (save_value_local)
                {
                    HideSellerTabAndProductListTab();
                }

                // Seeds the catalog file from the embedded resource on first run, or after the
                // serverinfo branch deleted it, so the grid has content before any download.
                if (!File.Exists(GlobalVariable.marketInfoFilePath))
                {
                    string column = Resources.MarketInfo;
                    File.WriteAllText(GlobalVariable.marketInfoFilePath, column);
                }

                if (File.Exists(GlobalVariable.marketInfoFilePath))
                {
                    try
                    {
                        // ClearDataGridView must come first because it rebuilds the twelve columns
                        // and recreates the market lists that LoadMarketInfo appends to; "False"
                        // loads the local file without downloading.
                        ClearDataGridView();
                        LoadMarketInfo("False");
                    }
                    catch (Exception ex)
                    {
                        LogMessageToListBox(listLog, "Market File Loading Background Worker Error: " + ex.ToString());
                    }
                }

                // Result is the count of terminal folders missing their library DLL, or -1 when
                // the ACL read of the Terminal root fails and -2 when that root is absent.
                int missingFileCount = CountMissingvmProductFiles();
                LogMessageToListBox(listLog, "Missing vmProduct File: " + missingFileCount);
                CopyvmProductFileToLibraries();

                // The install-note strings matter downstream: wc_DownloadFileCompleted looks for
                // the substrings indicator, expert, manual and none in whichever note is current.
                txtInstallNote_S.Items.Add("MT4 Indicator");
                txtInstallNote_S.Items.Add("MT4 Expert");
                txtInstallNote_S.Items.Add("MT5 Indicator");
                txtInstallNote_S.Items.Add("MT5 Expert");
                txtInstallNote_S.Items.Add("MT4/MT5 Expert");
                txtInstallNote_S.Items.Add("EBook");
                txtInstallNote_S.Items.Add("Manual");
                txtInstallNote_S.Items.Add("None");
                txtInstallNote_S.Text = txtInstallNote_S.Items[0].ToString();
                // Checking radioButton1 fires radioButton1_CheckedChanged, which reads Items[0] of
                // the install-note box, so the items must already be added.
                radioButton1.Checked = true;
                radioButton2.Checked = false;

                try
                {
                    // A failure here only disables timer updates through save_time_good; the rest
                    // of the form keeps working.
                    InitTradingHours();
                    save_time_good = true;
                }
                catch (Exception ex)
                {
                    LogMessageToListBox(listLog, "World Trading Hour Init Error: " + ex.Message);
                    save_time_good = false;
                }

                LogMessageToListBox(listLog, "Application Initialized successfully.");
                // Right-click menus for the license list and the catalog grid are wired here
                // rather than in the designer file.
                listView1.MouseClick += new MouseEventHandler(listView1_MouseClick);
                dataGridView3.MouseClick += new MouseEventHandler(dataGridView3_MouseClick);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Writes one line of the identifier from GlobalVariable.GetCONA() plus the current time,
        /// and only when the file is absent, so the first-run time is kept across later runs.
        /// </summary>
        private void CheckCreateSystemInstalledTime(string filePath)
        {
            if (!File.Exists(filePath))
            {
                localSystemInstallationTime = DateTime.Now;
                string line = GlobalVariable.GetCONA() + "," + localSystemInstallationTime.ToString();
                File.WriteAllText(filePath, line);
            }
        }

        /// <summary>
        /// Fills the four identity fields from GlobalVariable helpers; when the GUID helper returns
        /// an empty string, NativeMethods.GetDIID supplies it instead.
        /// </summary>
        private void GetLocalInfoFromFile()
        {
            localComputerNetBIOSName = GlobalVariable.GetCONA(GlobalVariable.systemFilePath).Trim();
            localRoamingData1FilePath = GlobalVariable.GetFRNE().Trim();
            localMacAddress = GlobalVariable.GetMADD().Trim();
            localMachineGUID = GlobalVariable.GetCUID().Trim();

            if (localMachineGUID == "") { localMachineGUID = NativeMethods.GetDIID(); }
        }

        private void HideSellerTabAndProductListTab()
        {
            // Tabs are matched by caption; the break right after Remove is needed because changing
            // a collection while a foreach walks it throws.
            foreach (TabPage tp in tabControl2.TabPages)
            {
                if (tp.Text == "Seller")
                {
                    tabControl2.TabPages.Remove(tp);
                    break;
                }
            }

            foreach (TabPage tp in tabControl1.TabPages)
            {
                if (tp.Text == "Product List")
                {
                    tabControl1.TabPages.Remove(tp);
                    break;
                }
            }
        }

        /// <summary>
        /// Expects the layout written by SaveUserInfoToExistingFile: a header of at least seven
        /// columns (Date, Time, Ticks, Email Buyer, ID Buyer, Email Seller, ID Seller) and reads
        /// only the first data row.
        /// </summary>
        private void LoadUserDefaultInfoFromFile(string filePath)
        {
            DataTable dt = ReadCsvToDataTable(filePath, true);

            if (dt.Columns.Count >= 7)
            {
                // Column names come from the header with their leading spaces (for example "
                // Ticks"), so they are taken from the table by position rather than typed as
                // literals.
                string colName1 = dt.Columns[2].ColumnName;
                string colName2 = dt.Columns[3].ColumnName;
                string colName3 = dt.Columns[4].ColumnName;
                string colName4 = dt.Columns[5].ColumnName;
                string colName5 = dt.Columns[6].ColumnName;

                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    string numberExpireTime = dr[colName1].ToString().Trim();
                    txtEmail_B.Text = dr[colName2].ToString().Trim();
                    txtOrderID_B.Text = dr[colName3].ToString().Trim();
                    txtEmail_S.Text = dr[colName4].ToString().Trim();
                    txtSellerID_S.Text = dr[colName5].ToString().Trim();

                    double val = Convert.ToDouble(numberExpireTime);
                    DateTime expireTime = new DateTime((long)val);
                    DateTime expireTimePlus30Day = expireTime.AddDays(30);
                }
            }
        }

        /// <summary>
        /// FileMode.Create truncates the file, so it always holds one header and one data row; any
        /// I/O error is swallowed and the previous save is lost.
        /// </summary>
        private void SaveUserInfoToExistingFile(string fileName, string email_B, string ID_B, string email_S, string ID_S)
        {
            try
            {
                using (FileStream strm = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter writer = new StreamWriter(strm))
                    {
                        string firstLine = "Date, Time, Ticks, Email Buyer, ID Buyer, Email Seller, ID Seller";
                        writer.WriteLine(firstLine);

                        // Date and time are joined by a comma, giving two fields that match the
                        // Date and Time header columns and leaving ticks in column 2 where
                        // LoadUserDefaultInfoFromFile reads it.
                        string dateTimeStr = DateTime.Now.ToString("dd-MM-yyyy") + ", " + DateTime.Now.ToString("HH:mm:ss");
                        // The explicit newline plus WriteLine leaves a blank line; on reload it
                        // splits into one field, fewer than seven, so ReadCsvToDataTable skips it.
                        string line = dateTimeStr + ", " + DateTime.Now.Ticks + "," + email_B + "," + ID_B + "," + email_S + "," + ID_S + "\n";
                        writer.WriteLine(line);
                    }
                }

            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Synchronous download that blocks the calling thread until finished; any exception,
        /// including a bad or empty address, comes back as false and the existing local file stays
        /// in place.
        /// </summary>
        public static bool DownloadMarketFile(string remoteAddress, string localPath)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    webClient.DownloadFile(remoteAddress, localPath);
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        #region Event handlers
        /// <summary>
        /// Dispatches each server reply by lower-cased keyword. The branches are independent ifs,
        /// so a reply containing several keywords runs each matching branch in order. A reply too
        /// short for the indexes a branch reads throws IndexOutOfRange, which the outer catch shows
        /// as a message.
        /// </summary>
        void terminalClient_MessageRecived(Socket socket, byte[] bytes)
        {
            // Decodes the whole received buffer as UTF-8, while outgoing text is encoded as ASCII
            // by ConvertStrToBytes.
            string message = ConvertBytesToString(bytes, bytes.Length);
            // Only the character count is logged to the Messages tab, not the content.
            LogMessageToListBox(listMessages, "From: " + message.Length);
            try
            {
                if (message.ToLower().Contains("serverinfo"))
                {
                    string[] dtMes = message.Split(new char[] { ',' });
                    // serverinfo layout: 1 ticks, 2 server IP, 3 port, 4 gifted coins, 7 download
                    // folder, 8 catalog file name; positions 5 and 6 are not read.
                    string ticks = dtMes[1].Trim();
                    string ipAddress = dtMes[2].Trim();
                    string portNumber = dtMes[3].Trim();
                    string giftedCoins = dtMes[4].Trim();
                    downloadFolderPath = dtMes[7].Trim();
                    downloadFilePath = dtMes[8].Trim();
                    marketInfoAddress = downloadFolderPath + downloadFilePath;
                    serverIpAddress = ipAddress;
                    serverPortNumber = portNumber;
                    long tTicksExpireTime = 0;

                    try
                    {
                        tTicksExpireTime = Convert.ToInt64(ticks);

                        if (isConnected == true)
                        {
                            // TryParse writes straight into the shared static total; a non-numeric
                            // value sets it to 0 and skips the log line.
                            if (int.TryParse(giftedCoins, out GlobalVariable.giftedCoinsTotal))
                            {
                                LogMessageToListBox(listLog, "Gifted Social Coins Total: " + GlobalVariable.giftedCoinsTotal);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Time Conversion Failed. Error: " + ex.Message);
                    }

                    // When the ticks failed to convert, tTicksExpireTime stays 0, and the check
                    // below treats it as invalid.
                    expireTime = new DateTime(tTicksExpireTime);
                    TimeSpan dt = expireTime - DateTime.Now;
                    var day = Math.Abs(dt.TotalDays);

                    cmdResetActivation.Enabled = true;

                    // The server time must lie within two days of the local clock in either
                    // direction. For example, a clock three days off gives day = 3, hides the
                    // download and remove-alert buttons and deletes the cached catalog, which the
                    // next startup seeds again from the embedded resource.
                    if (day > 2 || tTicksExpireTime <= 0)
                    {
                        MessageBox.Show(GlobalVariable.m_TerminalClient_message1);
                        cmdRemoveAlert_B.Enabled = false;
                        cmdDownloadMarket.Enabled = false;
                        cmdRemoveAlert_B.Visible = false;
                        cmdDownloadMarket.Visible = false;

                        if (File.Exists(GlobalVariable.marketInfoFilePath))
                        {
                            File.Delete(GlobalVariable.marketInfoFilePath);
                        }

                        isServerTimeValid = false;
                    }
                    else
                    {
                        isServerTimeValid = true;

                        cmdDownloadMarket.Enabled = true;
                    }

                    // Checks the values parsed from this same reply, so an empty field 2 or 3
                    // triggers the warning.
                    if (serverIpAddress == "" || serverPortNumber == "")
                    {
                        MessageBox.Show(GlobalVariable.m_TerminalClient_message2);
                    }

                    // Saves the log-in fields for the next start, except for the free-user order
                    // ID 00000.
                    if (txtOrderID_B.Text != "00000") { SaveUserInfoToExistingFile(GlobalVariable.userInfoFilePath, txtEmail_B.Text, txtOrderID_B.Text, txtEmail_S.Text, txtSellerID_S.Text); }
                    cmdRegisterProduct_S.Enabled = true;
                    // After a serverinfo reply both PIN boxes are masked and the PIN hide box is
                    // disabled, so the PIN cannot be unmasked again this session.
                    txtPinNumber_B.PasswordChar = '*';
                    txtPinNumber_S.PasswordChar = '*';
                    cbPinNumber_B.Enabled = false;

                }

                if (message.ToLower().Contains("logonbuyer,fail"))
                {
                    MessageBox.Show(GlobalVariable.m_TerminalClient_message3);
                    LogMessageToListBox(listMessages, "From Server: " + message);

                    // logOff closes the socket and empties listView1 before the failure counter is
                    // checked.
                    logOff();

                    invalidLogOnTrial = invalidLogOnTrial + 1;
                    if (invalidLogOnTrial >= inValidAccessTrial)
                    {
                        txtEmail_B.Enabled = false;
                        txtOrderID_B.Enabled = false;
                        txtPinNumber_B.Enabled = false;
                        MessageBox.Show(GlobalVariable.m_TerminalClient_message4);
                    }
                }

                if (message.ToLower().Contains("license"))
                {
                    // addItemToInstalledList appends the records to the license lists and redraws
                    // listView1; the bad-order check then runs over the full accumulated lists.
                    addItemToInstalledList(message);
                    CheckPaidUserOrderIDCanNotFound();

                    //For Enable
                    cmdRemoveAlert_B.Enabled = true;
                }

                if (message.ToLower().Contains("logonbuyer,success"))
                {
                    cmdRemoveAlert_B.Enabled = true;

                    try
                    {
                        // userLoggedIn depends on isServerTimeValid, so a successful log-in whose
                        // serverinfo failed the clock check still leaves install and download
                        // refused.
                        if (isServerTimeValid == true)
                        {
                            this.userLoggedIn = true;

                            //Fill Available Product List:Start
                            ClearDataGridView();
                            // Downloads the catalog again from marketInfoAddress and reloads the
                            // grid, which also refreshes the installed-trial column from
                            // userOrderInfo1.
                            LoadMarketInfo("True");
                            //Fill Available Product List:End
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Background Worker Error: " + ex.ToString());
                    }
                }

                if (message.ToLower().Contains("cancelact"))
                {
                    if (message.ToLower().Contains("success"))
                    {
                        progressBar1.Value = progressBar1.Minimum;

                        // CancelAct success layout: 2 log-on ID, 3 ticks, 4 remote computer name,
                        // 5 server text, 6 product name; all are only shown in a message box.
                        string[] dt = message.Split(new char[] { ',' });
                        string myLogOnID = dt[2].Trim();
                        string myTicks = dt[3].Trim();
                        string remoteComputerName = dt[4].Trim();
                        string message1 = dt[5].Trim();
                        string proName = dt[6].Trim();

                        long tTicksExpireTime = 0;
                        try
                        {
                            tTicksExpireTime = Convert.ToInt64(myTicks);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Time Conversion Failed. Error: " + ex.Message);
                        }
                        DateTime expireTime = new DateTime(tTicksExpireTime);

                        MessageBox.Show(GlobalVariable.m_TerminalClient_message5 + proName + " (" + message1 + ", " + remoteComputerName + "," + myLogOnID + ") at " + expireTime.ToString());
                    }

                    if (message.ToLower().Contains("fail"))
                    {
                        if (!isConnected) { MessageBox.Show("From Server, Return code: CAF."); }
                    }
                }

                if (message.ToLower().Contains("activation"))
                {
                    if (message.ToLower().Contains("success"))
                    {
                        progressBar1.Value = progressBar1.Minimum;

                        // Activation success layout: 3 log-on ID, 4 ticks, 5 license key, 6
                        // product code, 7 product name, 8 and 9 file names, 10 install note. Trim
                        // with a character set strips invalid characters only from the ends of the
                        // two file names.
                        string[] dt = message.Split(new char[] { ',' });

                        string myLogOnID = dt[3].Trim();
                        string myTicks = dt[4].Trim();
                        string licenseKEY = dt[5].Trim();
                        string proCode = dt[6].Trim();
                        string proName = dt[7].Trim();
                        string newFileName = dt[8].Trim(System.IO.Path.GetInvalidPathChars());
                        string validFileName = dt[9].Trim(System.IO.Path.GetInvalidFileNameChars());
                        string installNote = dt[10].Trim();

                        long tTicksExpireTime = 0;
                        try
                        {
                            tTicksExpireTime = Convert.ToInt64(myTicks);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Time Conversion Failed. Error: " + ex.Message);
                        }
                        DateTime expireTime = new DateTime(tTicksExpireTime);

                        if (proCode != "" && licenseKEY != "")
                        {
                            // The activation is recorded through the native library only when it
                            // reports that this code and key pair is not yet present.
                            bool isLicenseExisting = NativeMethods.vmIsLicenseExisting_(proCode, licenseKEY);
                            if (!isLicenseExisting)
                            {
                                int nResult = NativeMethods.vmRecordNewActivation_(licenseKEY, txtEmail_B.Text.Trim(), proCode, proName, installNote);
                                if (nResult > 0)
                                {
                                    MessageBox.Show(GlobalVariable.m_TerminalClient_message7 + proName);
                                    // Marks column 7 (installed on this machine) of the selected
                                    // license row; with no row selected, SelectedItems[0] throws
                                    // and the outer catch shows the error.
                                    ListViewItem item = listView1.SelectedItems[0];
                                    item.SubItems[7].Text = "True";
                                }
                                else
                                {
                                    MessageBox.Show(GlobalVariable.m_TerminalClient_message8);
                                }
                            }
                            else
                            {
                                MessageBox.Show(GlobalVariable.m_TerminalClient_message9);
                            }
                        }
                        else
                        {
                            MessageBox.Show(GlobalVariable.m_TerminalClient_message10);
                        }
                    }
                    else
                    {
                        MessageBox.Show(GlobalVariable.m_TerminalClient_message11);
                    }
                }

                if (message.ToLower().Contains("usertrial"))
                {
                    if (message.ToLower().Contains("success"))
                    {
                        progressBar1.Value = progressBar1.Minimum;

                        string[] dt = message.Split(new char[] { ',' });

                        string myLogOnID = dt[3].Trim();
                        string myTicks = dt[4].Trim();
                        string licenseKEY = dt[5].Trim();
                        string proCode = dt[6].Trim();
                        string proName = dt[7].Trim();
                        string newFileName = dt[8].Trim(System.IO.Path.GetInvalidPathChars());
                        string validFileName = dt[9].Trim(System.IO.Path.GetInvalidFileNameChars());
                        string installNote = dt[10].Trim();

                        long tTicksExpireTime = 0;
                        try
                        {
                            tTicksExpireTime = Convert.ToInt64(myTicks);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Time Conversion Failed. Error: " + ex.Message);
                        }
                        DateTime expireTime = new DateTime(tTicksExpireTime);

                        if (proCode != "" && licenseKEY != "")
                        {
                            bool isLicenseExisting = NativeMethods.vmIsLicenseExisting_(proCode, licenseKEY);
                            if (!isLicenseExisting)
                            {
                                // Same layout as the activation branch, but with an empty buyer
                                // email the machine GUID plus a fixed domain suffix stands in as
                                // the email, matching what cmdActivate_B_Click sent.
                                string user_email_substitute = txtEmail_B.Text.Trim();
                                if (user_email_substitute == "")
                                {
                                    user_email_substitute = localMachineGUID + "@address.com";
                                }

                                int nResult = NativeMethods.vmRecordNewActivation_(licenseKEY, user_email_substitute, proCode, proName, installNote);

                                if (nResult > 0)
                                {
                                    MessageBox.Show(GlobalVariable.m_TerminalClient_message12 + proName);

                                    // Marks column 4 (free trial installed) of the selected
                                    // catalog rows, which the next right-click reads to set the
                                    // trial counters to 1/1.
                                    foreach (DataGridViewRow row in this.dataGridView3.SelectedRows)
                                    {
                                        row.Cells[4].Value = "True";
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(GlobalVariable.m_TerminalClient_message13);
                                }
                            }
                            else
                            {
                                MessageBox.Show(GlobalVariable.m_TerminalClient_message14);
                            }
                        }
                        else
                        {
                            MessageBox.Show(GlobalVariable.m_TerminalClient_message15);
                        }
                    }
                    else
                    {
                        // On failure, position 2 of the reply carries the return code shown to the
                        // user.
                        string[] dt = message.Split(new char[] { ',' });
                        string returnCode = dt[2];

                        MessageBox.Show(GlobalVariable.m_TerminalClient_message16 + returnCode);
                    }
                }

                if (message.ToLower().Contains("download"))
                {
                    if (message.ToLower().Contains("success"))
                    {
                        this.progressBar1.Value = 0;

                        string[] dt = message.Split(new char[] { ',' });
                        // Download success layout: 2 ticks, 3 download URL, 4 file name, 5 product
                        // code, 6 product name.
                        string myTicks = dt[2].Trim();
                        string saveFilePathInServer = dt[3].Trim(System.IO.Path.GetInvalidPathChars());
                        string validFileName = dt[4].Trim(System.IO.Path.GetInvalidFileNameChars());

                        string proCode = dt[5].Trim();
                        string proName = dt[6].Trim();

                        long tTicksExpireTime = 0;
                        try
                        {
                            tTicksExpireTime = Convert.ToInt64(myTicks);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Time Conversion Failed. Error: " + ex.Message);
                        }
                        DateTime expireTime = new DateTime(tTicksExpireTime);

                        // The file is saved under productFolderPath because
                        // wc_DownloadFileCompleted rebuilds the zip path from that folder and the
                        // bare file name.
                        string localFilePath = System.IO.Path.Combine(GlobalVariable.productFolderPath, validFileName);

                        if (!DownloadProductFromURLAddress(saveFilePathInServer, localFilePath, true))
                        {
                            MessageBox.Show(GlobalVariable.m_TerminalClient_message17);
                        }
                    }
                    else
                    {
                        string[] dt = message.Split(new char[] { ',' });
                        string returnCode = dt[2];
                        MessageBox.Show(GlobalVariable.m_TerminalClient_message18 + returnCode);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Message " + e.Message);
            }
        }

        /// <summary>
        /// Returns true as soon as the asynchronous download starts, not when it ends; the
        /// completion handler is attached only when showCompleteMessage is true, and it is the one
        /// that unzips and installs.
        /// </summary>
        public bool DownloadProductFromURLAddress(string downloadLink, string fileName, bool showCompleteMessage)
        {
            string fName = System.IO.Path.GetFileName(fileName);

            // A path ending in a separator yields an empty file name, which stops the download
            // before any request is made.
            if (fName == "")
            {
                MessageBox.Show("File Name not found for downloading.");
                return false;
            }

            try
            {

                WebClient wc = new WebClient();
                // An invalid or relative URL makes the Uri constructor throw, which is returned as
                // false.
                Uri ur = new Uri(downloadLink);
                if (showCompleteMessage)
                {
                    wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
                }
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);

                // The bare file name is passed as the user state so the completion handler can
                // rebuild paths under productFolderPath.
                wc.DownloadFileAsync(ur, fileName.Trim(), fName);

                return true;
            }
            catch
            {
                return false;
            }
        }

        //Download progress changed
        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs 0 to 100, which matches the progress bar's default range,
            // since the designer sets no Minimum or Maximum.
            this.progressBar1.Value = e.ProgressPercentage;
        }

        //DownloadCompleted
        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The user state is the bare file name passed by DownloadProductFromURLAddress.
            string fileNameDownloaded = e.UserState as string;
            MessageBox.Show(fileNameDownloaded + " Download Completed!");

            // Install notes containing none or manual stop here, so those products are left in the
            // product folder as downloaded.
            if (this.localInstallNote.ToLower().Contains("none") || this.localInstallNote.ToLower().Contains("manual"))
            {
                LogMessageToListBox(listLog, "File Name: " + fileNameDownloaded + " only support Manual Installation. Please copy the file manually to the right folder.");
                return;
            }

            // Only names containing .zip or .Zip are unpacked; any other spelling or file type is
            // left untouched.
            if (fileNameDownloaded.Contains(".zip") || fileNameDownloaded.Contains(".Zip"))
            {
                try
                {
                    string orgFolderName = "";

                    // The folder name is the file name without the zip extension, for example
                    // Tool.zip unpacks into ProductFolder\Tool.
                    if (fileNameDownloaded.Contains(".zip")) { orgFolderName = fileNameDownloaded.Replace(".zip", ""); }
                    if (fileNameDownloaded.Contains(".Zip")) { orgFolderName = fileNameDownloaded.Replace(".Zip", ""); }

                    string fullPathFileName = GlobalVariable.productFolderPath + fileNameDownloaded;
                    string unzipFolderPath = GlobalVariable.productFolderPath + orgFolderName;


                    // File.Exists returns false for a directory path, so CreateDirectory runs each
                    // time; it does nothing when the folder already exists.
                    if (!File.Exists(unzipFolderPath))
                    {
                        Directory.CreateDirectory(unzipFolderPath);
                    }

                    if (Directory.Exists(unzipFolderPath))
                    {
                        try
                        {
                            // ExtractToDirectory throws if a target file already exists, for
                            // example on a second download of the same zip; the error is logged,
                            // and the copy step below still runs on the files already in the
                            // folder.
                            ZipFile.ExtractToDirectory(fullPathFileName, unzipFolderPath);
                        }
                        catch (Exception ex)
                        {
                            LogMessageToListBox(listLog, "Error in decompressing (unzipping) " + fileNameDownloaded + ", please unzip " + fileNameDownloaded + " manually in the ProductFolder. Error: " + ex.Message);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Fail to create folder to unzip for " + fileNameDownloaded + " please unzip " + fileNameDownloaded + " manually in the ProductFolder.");
                    }

                    if (Directory.Exists(unzipFolderPath))
                    {
                        // Every file in the unpacked tree, subfolders included, is routed by its
                        // extension and by the current install note.
                        string[] files = Directory.GetFiles(unzipFolderPath, "*.*", SearchOption.AllDirectories);
                        LogMessageToListBox(listLog, "Total Unzipped Files: " + files.Length);
                        if (files.Length <= 0)
                        {
                            MessageBox.Show("Zero File was Decompressed (unzipped).");
                        }

                        for (int i = 0; i < files.Length; i++)
                        {
                            if (!File.Exists(files[i])) continue;

                            string removedPathFileName = System.IO.Path.GetFileName(files[i]);
                            string extensioon = System.IO.Path.GetExtension(files[i]);

                            LogMessageToListBox(listLog, "File Name: " + removedPathFileName + ", extension:" + extensioon + ", install note: " + this.localInstallNote);

                            // ex4 files go to MQL4 Indicators and/or Experts depending on the
                            // note, so MT4/MT5 Expert sends them to Experts. The note is checked
                            // only for indicator or expert, so MT4 Indicator with an ex5 file
                            // still places it in MQL5 Indicators.
                            if (extensioon.ToLower().Contains("ex4"))
                            {
                                if (this.localInstallNote.ToLower().Contains("indicator"))
                                {
                                    int nCount = CopyExFileMQLFoloder(files[i], removedPathFileName, "MQL4", "Indicators");
                                    LogMessageToListBox(listLog, removedPathFileName + " copied to MQL4/Indicators folder (Total Copied Folder: " + nCount + ")");
                                }

                                if (this.localInstallNote.ToLower().Contains("expert"))
                                {
                                    int nCount = CopyExFileMQLFoloder(files[i], removedPathFileName, "MQL4", "Experts");
                                    LogMessageToListBox(listLog, removedPathFileName + " copied to MQL4/Experts folder (Total Copied Folder: " + nCount + ")");
                                }
                            }

                            // DLLs are routed by their own file name: mt4 in the name sends a copy
                            // to MQL4 Libraries, and the block below sends names containing mt5 to
                            // MQL5 Libraries; a name containing both gets both copies.
                            if (extensioon.ToLower().Contains("dll"))
                            {
                                if (removedPathFileName.ToLower().Contains("mt4"))
                                {
                                    int nCount = CopyExFileMQLFoloder(files[i], removedPathFileName, "MQL4", "Libraries");
                                    LogMessageToListBox(listLog, removedPathFileName + " copied to MQL4/Libraries folder (Total Copied Folder: " + nCount + ")");
                                }
                            }

                            if (extensioon.ToLower().Contains("ex5"))
                            {
                                if (this.localInstallNote.ToLower().Contains("indicator"))
                                {
                                    int nCount = CopyExFileMQLFoloder(files[i], removedPathFileName, "MQL5", "Indicators");
                                    LogMessageToListBox(listLog, removedPathFileName + " copied to MQL5/Indicators folder (Total Copied Folder: " + nCount + ")");
                                }

                                if (this.localInstallNote.ToLower().Contains("expert"))
                                {
                                    int nCount = CopyExFileMQLFoloder(files[i], removedPathFileName, "MQL5", "Experts");
                                    LogMessageToListBox(listLog, removedPathFileName + " copied to MQL5/Experts folder (Total Copied Folder: " + nCount + ")");
                                }
                            }

                            if (extensioon.ToLower().Contains("dll"))
                            {
                                if (removedPathFileName.ToLower().Contains("mt5"))
                                {
                                    int nCount = CopyExFileMQLFoloder(files[i], removedPathFileName, "MQL5", "Libraries");
                                    LogMessageToListBox(listLog, removedPathFileName + " copied to MQL5/Libraries folder (Total Copied Folder: " + nCount + ")");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error in decompressing " + fileNameDownloaded + ", you might require manual installation. Error: " + ex.Message);
                }
            }
        }

        void terminalClient_Connected(Socket socket)
        {
            // Buyer and seller buttons are switched together because both log-ins share the one
            // terminalClient connection.
            this.cmdConnect_B.Enabled = false;
            this.cmdClose_B.Enabled = true;

            this.cmdConnect_S.Enabled = false;
            this.cmdClose_S.Enabled = true;
            this.LogMessageToListBox(this.listLog, "Application started.");

            // Receiving starts only after the connection is reported, so MessageRecived fires only
            // for replies on an open socket.
            terminalClient.StartListen();
        }

        void terminalClient_Disconncted(Socket socket)
        {
            // When raised off the UI thread, the handler re-queues itself on the UI thread with
            // BeginInvoke and returns, so the button changes below always happen on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TCPTerminal_DisconnectDel(terminalClient_Disconncted), new object[] { socket });
                return;
            }
            this.cmdConnect_B.Enabled = true;
            this.cmdClose_B.Enabled = false;

            this.cmdConnect_S.Enabled = true;
            this.cmdClose_S.Enabled = false;
            this.LogMessageToListBox(this.listLog, "Server has been disconnected!");

        }
        #endregion

        #region Helper

        //Convert string to bytes
        private byte[] ConvertStrToBytes(string p_mes)
        {
            // ASCII encoding turns any non-ASCII character, such as an accented letter in a name,
            // into a question mark in the sent message.
            return (Encoding.ASCII.GetBytes(p_mes));
        }

        //convert bytes to string
        private string ConvertBytesToString(byte[] bytes, int iRx)
        {
            // The char buffer is one longer than the byte count, and multi-byte characters need
            // fewer chars than bytes; unused slots stay '\0' and are part of the returned string,
            // so 10 ASCII bytes give an 11-char string ending in '\0'.
            char[] chars = new char[iRx + 1];
            Decoder d = Encoding.UTF8.GetDecoder();
            d.GetChars(bytes, 0, iRx, chars, 0);
            string message = new string(chars);

            return message;
        }

        // LogMessageToListBox
        private void LogMessageToListBox(ListBox listBox, string mes)
        {
            // Callable from any thread: off the UI thread it re-posts itself with BeginInvoke and
            // returns at once, so the entry is added later.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((ThreadStart)(() =>
                {
                    LogMessageToListBox(listBox, mes);
                }));

                return;
            }
            // The hh format is the 12-hour clock without an AM/PM marker, so 1 PM and 1 AM both
            // show as 01.
            mes = string.Format("{0}: {1}", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss:ffff"), mes);
            listBox.Items.Add(mes);
            // Selecting the new last item scrolls the list box to it.
            listBox.SelectedIndex = listBox.Items.Count - 1;
        }

        //List item click event
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                ListViewItem item = listView1.SelectedItems[0];
                // txtData1 becomes order ID, product name and product code with a trailing comma,
                // for example 12345,Tool,ABC-TL1W, which later splits into four parts with name at
                // 1 and code at 2.
                txtData1.Text = item.SubItems[1].Text.Trim() + "," + item.SubItems[2].Text.Trim() + "," + item.SubItems[8].Text.Trim() + ",";
                this.localInstallNote = item.SubItems[9].Text.Trim();
                string free_trial_period = item.SubItems[4].Text.Trim();
                string free_trial_max = item.SubItems[5].Text.Trim();

                // Subitems 4 and 5 become the trial counters; a failed parse stores 0, which makes
                // the install and download guards refuse.
                int.TryParse(free_trial_period, out available_free_trial_period);
                int.TryParse(free_trial_max, out free_trial_period_max);
                // Clearing both flags makes the next install from this list send Activate rather
                // than UserTrial and skips the free-product refusal.
                is_free_trial = false;
                is_available = false;
            }
        }

        private void listView2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView2.SelectedItems.Count > 0)
            {
                ListViewItem item = listView2.SelectedItems[0];

                // A row with a name and a value in subitem 6 is treated as a package and selects
                // radioButton2; subitem 6 is also copied into the multiple-SKU box below.
                if (item.SubItems[2].Text.Trim() != "" && item.SubItems[6].Text.Trim() != "")
                {
                    radioButton1.Checked = false;
                    radioButton2.Checked = true;
                }
                else
                {
                    radioButton1.Checked = true;
                    radioButton2.Checked = false;
                }

                txtProductName_S.Text = item.SubItems[2].Text.Trim();
                txtProductSKU_S.Text = item.SubItems[3].Text.Trim();
                txtProductActivation_S.Text = item.SubItems[4].Text.Trim();
                txtProductVersion_S.Text = item.SubItems[5].Text.Trim();
                txtMultipleSKUs_S.Text = item.SubItems[6].Text.Trim();
            }
        }

        /// <summary>
        /// Right-click on a license row selects it, repeats the same txtData1 and trial-field
        /// update as the selection handler, and opens a menu whose items call the install,
        /// download, remove-alert and open-folder handlers.
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ListViewHitTestInfo info = listView1.HitTest(e.X, e.Y);
                ListViewItem item = info.Item;
                // HitTest returns no item when the click lands below the last row, and then no
                // menu is shown.
                int rowIndex = item != null ? item.Index : -1;

                if (rowIndex >= 0)
                {
                    listView1.Items[rowIndex].Selected = true;

                    if (listView1.SelectedItems.Count > 0)
                    {
                        item = listView1.SelectedItems[0];
                        txtData1.Text = item.SubItems[1].Text.Trim() + "," + item.SubItems[2].Text.Trim() + "," + item.SubItems[8].Text.Trim() + ",";
                        this.localInstallNote = item.SubItems[9].Text.Trim();

                        string free_trial_period = item.SubItems[4].Text.Trim();
                        string free_trial_max = item.SubItems[5].Text.Trim();

                        int.TryParse(free_trial_period, out available_free_trial_period);
                        int.TryParse(free_trial_max, out free_trial_period_max);
                        is_free_trial = false;
                        is_available = false;
                    }

                    //Create Right Mouse Menu
                    ContextMenu cm = new ContextMenu();

                    // These menu items have no Name, so the catalog-only fee check in
                    // cmdProductDownload_B_Click does not apply to them.
                    cm.MenuItems.Add(new MenuItem("Install Product (Step 1)", new EventHandler(cmdActivate_B_Click)));
                    cm.MenuItems.Add(new MenuItem("Download Product (Step 2)", new EventHandler(cmdProductDownload_B_Click)));
                    cm.MenuItems.Add(new MenuItem("Remove Alert", new EventHandler(this.cmdRemoveAlert_B_Click)));
                    cm.MenuItems.Add(new MenuItem("Open Product Folder", new EventHandler(this.openInstalledFolder)));

                    cm.Show(listView1, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Downloads the catalog from marketInfoAddress and rebuilds the grid; when the download
        /// fails, the cached file is loaded if it exists.
        /// </summary>
        private void cmdDownloadMarket_Click(object sender, EventArgs e)
        {
            try
            {
                ClearDataGridView();
                LoadMarketInfo("True");
            }
            catch (Exception ex)
            {
                LogMessageToListBox(listLog, ex.ToString());
            }
        }
        #endregion

        private void cmdConnect_B_Click(object sender, EventArgs e)
        {
            try
            {
                // The free-user order ID 00000 skips every field check, so an empty email and PIN
                // are sent as they are.
                if (txtOrderID_B.Text != "00000")
                {
                    if (txtEmail_B.Text == "" || txtOrderID_B.Text == "")
                    {
                        MessageBox.Show(GlobalVariable.cmdConnect_B_message1);
                        return;
                    }

                    if (!CheckValidEmail(txtEmail_B.Text))
                    {
                        MessageBox.Show(GlobalVariable.cmdConnect_B_message2);
                        return;
                    }

                    // isAlphaNumeric accepts digits only, so an order ID such as A123 is refused;
                    // an empty ID was already caught above.
                    if (!isAlphaNumeric(txtOrderID_B.Text))
                    {
                        MessageBox.Show(GlobalVariable.cmdConnect_B_message3);
                        return;
                    }

                    // CheckDigitOnly requires exactly five digits, so the PIN is mandatory for
                    // paid users.
                    if (!CheckDigitOnly(txtPinNumber_B.Text))
                    {
                        MessageBox.Show(GlobalVariable.cmdConnect_B_message4);
                        return;
                    }
                }

                string refinedIP = GlobalVariable.serverIPAddress;
                int refinedPort = GlobalVariable.serverPortNumber;
                // Server address and port come from GlobalVariable, not from the serverinfo reply;
                // the catch below handles only SocketException.
                IPAddress ip = IPAddress.Parse(refinedIP);
                terminalClient.Connect(ip, refinedPort);

                double vVersion = NativeMethods.vmGetVersionNumber_();
                string refinedUserEmail = txtEmail_B.Text.Trim();
                string refinedVersionNumber = "vmProduct " + vVersion;
                string refinedIP3 = "NORII";
                string refinedCompterHardwareID = "NOWLI";

                if (txtOrderID_B.Text == "00000")
                {
                    // Free users send the machine GUID plus a fixed domain suffix as their email
                    // so the server can tell machines apart.
                    refinedUserEmail = localMachineGUID + "@address.com";
                }
                string windowsUserID = localRoamingData1FilePath.Trim() + "-DNA";

                // Fields are joined with commas and end with End, so any comma inside a value
                // shifts the positions the server reads; email and PIN are validated above, but
                // the local identity and time strings are sent as they are.
                string mes = "LogonBuyer," + refinedUserEmail + "," + txtOrderID_B.Text + "," + txtPinNumber_B.Text + "," + windowsUserID + "," + refinedVersionNumber + "," + localMacAddress + "," + localMachineGUID + "," + localComputerNetBIOSName + ", TV " + localVersionNumber + ",LT " + localTime + ",GMT " + localGMTOffset + ",LL " + localLocation + ",IP " + refinedIP3 + ", WI " + refinedCompterHardwareID + ",End";
                byte[] bytes = ConvertStrToBytes(mes);
                terminalClient.SendMessage(bytes);

                #region InitializeLists
                // The license lists start empty for this session; every license reply that follows
                // appends to them.
                userOrderIDList = new List<string>();
                productNameList = new List<string>();
                productSKUList = new List<string>();
                purchaseDateList = new List<DateTime>();
                expirationDateList = new List<DateTime>();
                userOrderInfoList = new List<string>();
                totalActivationList = new List<int>();
                usedActivationList = new List<int>();
                productVersionNumberList = new List<double>();
                installNoteList = new List<string>();
                isInstalledOnThisComputerList = new List<bool>();
                productSKUPostFixDifferentiationList = new List<string>();
                #endregion
            }
            catch (SocketException err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void cmdClose_B_Click(object sender, EventArgs e)
        {
            terminalClient.Close();

            this.cmdConnect_B.Enabled = true;
            this.cmdClose_B.Enabled = false;

            // i is never incremented: each pass removes item 0 until the list is empty. The
            // license lists themselves are not cleared here.
            for (int i = 0; i < listView1.Items.Count; )
            {
                listView1.Items[i].Remove();
            }
        }

        /// <summary>
        /// Same teardown as the Log Off button; called by the logonbuyer,fail branch.
        /// </summary>
        private void logOff()
        {
            terminalClient.Close();

            this.cmdConnect_B.Enabled = true;
            this.cmdClose_B.Enabled = false;

            for (int i = 0; i < listView1.Items.Count; )
            {
                listView1.Items[i].Remove();
            }
        }

        //Subroutines
        private void cmdActivate_B_Click(object sender, EventArgs e)
        {
            // Checks run in order: logged in, a product selected, a trial max above 0, the trial
            // period not above the max, and not a free catalog product. For a catalog row without
            // a trial (0/0), the trial-specific message shows; a free catalog row stops at the
            // is_available check.
            try
            {
                if (this.userLoggedIn == false)
                {
                    MessageBox.Show(GlobalVariable.cmdNotLoggedOn);
                    return;
                }

                if (txtData1.Text == "")
                {
                    MessageBox.Show(GlobalVariable.cmdActivate_B_message1);
                    return;
                }
                if (free_trial_period_max <= 0)
                {
                    if (this.is_free_trial == false)
                    {
                        MessageBox.Show(GlobalVariable.cmdActivate_B_message2);
                    }
                    else
                    {
                        MessageBox.Show(GlobalVariable.cmdActivate_B_message3);
                    }

                    return;
                }

                if (available_free_trial_period > free_trial_period_max)
                {
                    MessageBox.Show(GlobalVariable.cmdActivate_B_message4);
                    return;
                }

                if (is_available == true)
                {
                    MessageBox.Show(GlobalVariable.cmdActivate_B_message5);
                    return;
                }

                string user_email = txtEmail_B.Text.Trim();
                string message = "Activate";

                // Catalog selections send UserTrial, and a trial already recorded for this SKU in
                // userOrderInfo1 is refused before sending.
                if (this.is_free_trial == true)
                {
                    message = "UserTrial";
                    if (user_email == "")
                    {
                        user_email = localMachineGUID + "@address.com";
                    }

                    // txtData1 from the catalog is 00000,name,SKU, with a trailing comma, so dt[2]
                    // is the plain SKU that GetIndexByValueInAList finds.
                    string[] dt = txtData1.Text.Split(new char[] { ',' });
                    string name = dt[1].Trim();
                    string SKU = dt[2].Trim();

                    int index1 = GetIndexByValueInAList(SKU, this.marketProductSKUList);
                    if (index1 >= 0)
                    {
                        bool isOnThisComputer = marketInstalledList[index1];
                        if (isOnThisComputer == true)
                        {
                            MessageBox.Show(GlobalVariable.cmdActivate_B_message6);
                            return;
                        }
                    }
                }

                // txtData1 is inserted as is, so its trailing comma adds an empty field:
                // UserTrial,<email>,<mac>,<host>,00000,Tool,ABC,,<path>,End.
                string mes = message + "," + user_email + "," + localMacAddress + "," + localComputerNetBIOSName + "," + txtData1.Text.Trim() + "," + localRoamingData1FilePath + ",End";
                byte[] bytes = ConvertStrToBytes(mes);

                terminalClient.SendMessage(bytes);
            }
            catch (SocketException err)
            {
                MessageBox.Show(err.Message);
            }
        }

        //from activation
        private void cmdResetActivation_Click(object sender, EventArgs e)
        {
            // The worker thread disables this button for five seconds whatever happens below,
            // including the early return.
            Thread thr = new Thread(new ThreadStart(cmdResetActivation_Click_WorkerThread));
            thr.IsBackground = true;
            thr.Start();

            if (listView1.Items.Count > 0)
            {
                // With licenses listed, an empty email or the free-user ID stops here with a
                // message, which also skips the local native removal and file deletion below.
                if (txtEmail_B.Text.Trim() == "" || txtOrderID_B.Text.Trim() == "00000")
                {
                    MessageBox.Show(GlobalVariable.cmdResetActivation_message1);
                    return;
                }
                // Prepare data value

                string user_email = txtEmail_B.Text.Trim();
                string data1 = txtData1.Text.Trim();

                // With no product selected, or a free selection, the order ID is repeated three
                // times to fill the order, name and code positions the message expects.
                if (data1 == "" || txtData1.Text.Trim().Contains("00000"))
                {
                    data1 = txtOrderID_B.Text.Trim() + ", " + txtOrderID_B.Text.Trim() + ", " + txtOrderID_B.Text.Trim() + ", ";
                }

                // The Instructed checkbox state is appended as CheckedTrue or CheckedFalse.
                data1 = data1 + "Checked" + checkBox1.Checked.ToString();

                // Fill Cancel Message
                string mes = "CancelAct," + user_email + "," + localMacAddress + "," + localComputerNetBIOSName + "," + data1 + ",End";
                byte[] bytes = ConvertStrToBytes(mes);
                terminalClient.SendMessage(bytes);
            }

            // Reached also with an empty license list, in which case the native removal and file
            // deletion run without any message to the server.
            NativeMethods.vmRemoveProductUserInfo_();

            if (File.Exists(GlobalVariable.userOrderInfoPath1))
            {
                System.IO.File.Delete(GlobalVariable.userOrderInfoPath1);

            }

            if (File.Exists(GlobalVariable.userOrderInfoPath2))
            {
                System.IO.File.Delete(GlobalVariable.userOrderInfoPath2);
            }

            // userOrderInfo2 still holds its in-memory rows after the file is deleted, so bad
            // orders already recorded this session are not recorded again.
            CheckPaidUserOrderIDCanNotFound();
        }

        /// <summary>
        /// Returns the index of the first entry equal to value after both sides are trimmed, or -1
        /// for a null list or no match; the comparison is case-sensitive.
        /// </summary>
        private int GetIndexByValueInAList(string value, List<string> elementList)
        {
            if (elementList == null) { return -1; }
            int result = -1;

            int count = elementList.Count;
            for (int i = 0; i < count; i++)
            {
                if (value.Trim().Equals(elementList[i].Trim()))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private void cmdResetActivation_Click_WorkerThread()
        {
            // The first BeginInvoke is posted without a handle check; the re-enable after the
            // five-second sleep is skipped once the form's handle no longer exists.
            this.BeginInvoke((ThreadStart)(() => this.cmdResetActivation.Enabled = false));

            Thread.Sleep(5000);
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((ThreadStart)(() => this.cmdResetActivation.Enabled = true));
            }
        }

        /// <summary>
        /// Shares the guards of cmdActivate_B_Click except the free-product check, then sends a
        /// Download request; the reply's download branch fetches the file.
        /// </summary>
        private void cmdProductDownload_B_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.userLoggedIn == false)
                {
                    MessageBox.Show(GlobalVariable.cmdNotLoggedOn);
                    return;
                }

                var cSender = sender as MenuItem;

                if (txtData1.Text == "")
                {
                    MessageBox.Show(GlobalVariable.cmdProductDownload_B_message1);
                    return;
                }
                if (free_trial_period_max <= 0)
                {
                    if (this.is_free_trial == false)
                    {
                        MessageBox.Show(GlobalVariable.cmdProductDownload_B_message2);
                    }
                    else
                    {
                        MessageBox.Show(GlobalVariable.cmdProductDownload_B_message3);
                    }

                    return;
                }

                if (available_free_trial_period > free_trial_period_max)
                {
                    MessageBox.Show(GlobalVariable.cmdProductDownload_B_message4);
                    return;
                }

                string[] dt = txtData1.Text.Split(new char[] { ',' });
                string name = dt[1].Trim();
                string SKU = dt[2].Trim();

                int index1 = GetIndexByValueInAList(SKU, this.marketProductSKUList);
                // Only the catalog menu's download item carries a Name containing dataGridView3,
                // so a paid catalog product that is not recorded as installed is refused. For
                // example, a fee of 19.99 with no install gives message5.
                if (cSender != null && (cSender.Name ?? "").Contains("dataGridView3") && index1 >= 0)
                {
                    double fee = productFeeList[index1];
                    if (this.marketInstalledList[index1] == false && fee > 0)
                    {
                        MessageBox.Show(GlobalVariable.cmdProductDownload_B_message5);
                        return;
                    }
                }

                string user_email_substitute = txtEmail_B.Text.Trim();
                // Unlike cmdActivate_B_Click, which substitutes when the email is empty, this
                // substitutes the GUID-based email whenever the order ID is 00000.
                if (txtOrderID_B.Text == "00000")
                {
                    user_email_substitute = localMachineGUID + "@address.com";
                }

                string mes = "Download," + user_email_substitute + "," + localMacAddress + "," + localComputerNetBIOSName + "," + txtData1.Text.Trim() + ",End";
                byte[] bytes = ConvertStrToBytes(mes);

                terminalClient.SendMessage(bytes);
            }
            catch (SocketException err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Parses semicolon-separated license records, appends the valid ones to the parallel
        /// lists, then redraws listView1 from every entry accumulated since the lists were last
        /// reset and writes a name,SKU,version snapshot file for version alerts.
        /// </summary>
        public void addItemToInstalledList(string value1)
        {
            if (value1 != "")
            {
                string[] dt1 = value1.Split(new char[] { ';' });
                if (dt1.Length > 0)
                {
                    for (int j = 0; j < dt1.Length; j++)
                    {
                        string record = dt1[j];

                        //License,OrderID,OrderStatus,PurchaseDate,productCode,,productName,totalActivation,usedActivation,versionNumber,installNote,skuPostfix
                        string[] dt = record.Split(new char[] { ',' });
                        // Records with fewer than twelve fields, or whose first field is not
                        // license, are skipped; position 5 is not read.
                        if (dt.Length >= 12)
                        {

                            string recordType = dt[0];

                            if (recordType.ToLower() == "license")
                            {
                                string uOrderID = dt[1].Trim();
                                string orderStatus = dt[2].Trim();
                                string purchaseDateValue = dt[3].Trim();
                                string pCode = dt[4].Trim();
                                string pName = dt[6].Trim();

                                string[] pTimes = purchaseDateValue.Split(new char[] { '/' });
                                string days = "";
                                string months = "";
                                string years = "";

                                string totalActivationText = dt[7];
                                string usedActivationText = dt[8];
                                string versionNumber = dt[9];

                                string installNote = dt[10];
                                string sku_preFix_differentiation = dt[11];

                                // The purchase date arrives as day/month/year and is rebuilt as
                                // year-month-day for TryParse; a record that fails to parse adds
                                // nothing, so the lists stay the same length.
                                if (pTimes.Length >= 3 && uOrderID != "" && pCode != "")
                                {
                                    years = pTimes[2];
                                    months = pTimes[1];
                                    days = pTimes[0];

                                    string formatedDateTimeString = years + "-" + months + "-" + days;

                                    DateTime purchaseTimeInLicenseKeyFile;

                                    if (DateTime.TryParse(formatedDateTimeString, out purchaseTimeInLicenseKeyFile))
                                    {
                                        DateTime pTime = purchaseTimeInLicenseKeyFile;
                                        DateTime eTime = pTime.AddDays(-5);

                                        string[] words;
                                        // For a code containing -TL, the part after the first
                                        // hyphen picks the time limit: ABC-TL1W gives TL1W, but
                                        // A-B-TL1W gives B. Codes without -TL use TLNONE.
                                        if (pCode.Contains("-TL"))
                                        {
                                            words = pCode.Split(new char[] { '-' });
                                            string code = words[1].Trim();

                                            eTime = GlobalVariable.GetTimeLimitByCode(code, pTime);
                                        }
                                        else
                                        {
                                            eTime = GlobalVariable.GetTimeLimitByCode("TLNONE", pTime);
                                        }

                                        // All parallel lists are appended within this block, so
                                        // index i refers to the same record in each.
                                        userOrderIDList.Add(uOrderID);
                                        productNameList.Add(pName);
                                        productSKUList.Add(pCode);
                                        purchaseDateList.Add(pTime);
                                        expirationDateList.Add(eTime);
                                        installNoteList.Add(installNote);
                                        userOrderInfoList.Add(orderStatus);

                                        int totalActivation = 0;
                                        int usedActivation = -1;
                                        double productVersionNumber = -1;

                                        if (int.TryParse(totalActivationText, out totalActivation)) { totalActivationList.Add(totalActivation); }
                                        else { totalActivationList.Add(0); }

                                        if (int.TryParse(usedActivationText, out usedActivation)) { usedActivationList.Add(usedActivation); }
                                        else { usedActivationList.Add(-1); }

                                        if (double.TryParse(versionNumber, NumberStyles.Any, CultureInfo.InvariantCulture, out productVersionNumber)) { productVersionNumberList.Add(productVersionNumber); }
                                        else { productVersionNumberList.Add(-1); }

                                        // Installed on this machine means the order ID and product
                                        // code pair appears in userOrderInfo1; a null table
                                        // returns -2 and counts as not installed.
                                        int checkOut = FindText2D(this.userOrderInfo1, 0, uOrderID, 1, pCode);
                                        if (checkOut >= 0)
                                        {
                                            isInstalledOnThisComputerList.Add(true);
                                        }
                                        else
                                        {
                                            isInstalledOnThisComputerList.Add(false);
                                        }

                                        productSKUPostFixDifferentiationList.Add(sku_preFix_differentiation);
                                    }

                                }
                            }
                        }
                    }
                }

                //Display available list:Start
                for (int j = 0; j < listView1.Items.Count; )
                {
                    // Index j stays 0: item 0 is removed until the view is empty.
                    listView1.Items[j].Remove();
                }

                // create a file
                try
                {
                    // File.Delete does not throw for a missing file, so the first run continues to
                    // the new temp file.
                    File.Delete(GlobalVariable.productTempFilePath);

                    System.IO.StreamWriter file = new System.IO.StreamWriter(GlobalVariable.productTempFilePath);
                    int itemCount = 0;
                    for (int i = 0; i < userOrderIDList.Count; i++)
                    {
                        // A license is listed only while its order status contains completed, its
                        // code is non-empty, and now is no later than five days past the computed
                        // expiry.
                        DateTime eTimeWithGrace = expirationDateList[i].AddDays(5);
                        DateTime date = DateTime.Now;

                        string category1 = productSKUList[i].Trim();
                        if (userOrderInfoList[i].ToLower().Contains("completed") && date <= eTimeWithGrace && category1 != "")
                        {
                            string[] n = new string[11];
                            n[0] = (itemCount + 1).ToString();
                            n[1] = userOrderIDList[i];
                            n[2] = productNameList[i];
                            n[3] = purchaseDateList[i].ToShortDateString();
                            // Column 4 holds the total and column 5 the used activation count; the
                            // selection handlers parse these two as the trial counters.
                            n[4] = totalActivationList[i].ToString();
                            n[5] = usedActivationList[i].ToString();
                            n[6] = productVersionNumberList[i].ToString();
                            n[7] = isInstalledOnThisComputerList[i].ToString();
                            n[8] = productSKUList[i];
                            n[9] = installNoteList[i];
                            n[10] = "";

                            Color rowColor = Color.White;

                            //Update Alert
                            if (File.Exists(GlobalVariable.productFilePath))
                            {
                                // The saved version comes from the accepted snapshot file; with a
                                // saved 2.0 and a current 2.1 the row is marked New Version
                                // Detected and coloured red. A saved value of 0 or below, meaning
                                // no matching line, shows no alert.
                                double matchingSavedVersion = GetProductVersionFromProductVersionFile(GlobalVariable.productFilePath, productSKUList[i]);
                                if (productVersionNumberList[i] > matchingSavedVersion && matchingSavedVersion > 0)
                                {
                                    n[10] = "New Version Detected.";
                                    rowColor = Color.Red;
                                }
                                if (productVersionNumberList[i] < matchingSavedVersion && matchingSavedVersion > 0)
                                {
                                    n[10] = "Downgraded Version Detected.";
                                    rowColor = Color.Red;
                                }
                            }

                            ListViewItem availableItem = new ListViewItem(n);
                            availableItem.BackColor = rowColor;
                            listView1.Items.Add(availableItem);

                            // One line per listed product in the form name,SKU,version, which
                            // GetProductVersionFromProductVersionFile reads back with SKU at
                            // position 1.
                            string tempRecord = n[2] + "," + n[8] + "," + n[6];
                            file.WriteLine(tempRecord);
                            itemCount = itemCount + 1;
                        }
                    }

                    file.Close();
                    //display available list:End

                    if (!File.Exists(GlobalVariable.productFilePath))
                    {
                        File.Copy(GlobalVariable.productTempFilePath, GlobalVariable.productFilePath, true);
                        File.Delete(GlobalVariable.productTempFilePath);
                    }
                    else
                    {
                        int t = File.ReadAllLines(GlobalVariable.productFilePath).Length;
                        if (t <= 0)
                        {
                            File.Copy(GlobalVariable.productTempFilePath, GlobalVariable.productFilePath, true);
                            File.Delete(GlobalVariable.productTempFilePath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Column order must match the eleven-element arrays built in addItemToInstalledList and
        /// the subitem indexes read by the selection handlers.
        /// </summary>
        void InitAvailableListView()
        {
            listView1.Items.Clear();

            // Set the view to show details.
            listView1.View = View.Details;

            // Keep the selection visible.
            listView1.HideSelection = false;

            // Create columns for the items and subitems.

            listView1.Columns.Add("Index");
            listView1.Columns[0].Width = 50;

            listView1.Columns.Add("Order ID");
            listView1.Columns[1].Width = 100;

            listView1.Columns.Add("Product Name");
            listView1.Columns[2].Width = 300;

            listView1.Columns.Add("Purchase Date");
            listView1.Columns[3].Width = 100;

            listView1.Columns.Add("Used Activation");
            // Width 0 hides columns 4, 5 and 8 while they still hold the counts and product code
            // that the selection handlers read.
            listView1.Columns[4].Width = 0;

            listView1.Columns.Add("Total Activation");
            listView1.Columns[5].Width = 0;

            listView1.Columns.Add("Product Version");
            listView1.Columns[6].Width = 100;

            listView1.Columns.Add("Installed on this Machine");
            listView1.Columns[7].Width = 130;

            listView1.Columns.Add("Product Code");
            listView1.Columns[8].Width = 0;

            listView1.Columns.Add("Install Note");
            listView1.Columns[9].Width = 100;

            listView1.Columns.Add("Product Note");
            listView1.Columns[10].Width = 150;


            userOrderIDList = new List<string>();
            productNameList = new List<string>();
            productSKUList = new List<string>();
            purchaseDateList = new List<DateTime>();
            expirationDateList = new List<DateTime>();
            userOrderInfoList = new List<string>();
            totalActivationList = new List<int>();
            usedActivationList = new List<int>();
            productVersionNumberList = new List<double>();
            installNoteList = new List<string>();
            isInstalledOnThisComputerList = new List<bool>();
            productSKUPostFixDifferentiationList = new List<string>();
        }

        /// <summary>
        /// The string flag True downloads the catalog first; any other value loads the local file
        /// only. Every return path leaves the grid as ClearDataGridView built it.
        /// </summary>
        public void LoadMarketInfo(string isDownload)
        {
            if (isDownload == "True")
            {
                // A successful download overwrites the cached file; a failed one leaves any cached
                // file in place, and loading goes on with it.
                bool downloaded = DownloadMarketFile(marketInfoAddress, GlobalVariable.marketInfoFilePath);
                if (!downloaded && !File.Exists(GlobalVariable.marketInfoFilePath))
                {
                    LogMessageToListBox(listLog, "Market List download failed but Market List exists.");
                    return;
                }

                if (!File.Exists(GlobalVariable.marketInfoFilePath))
                {
                    LogMessageToListBox(listLog, "Market List download success and Market List exists.");
                    return;
                }
            }

            if (!File.Exists(GlobalVariable.marketInfoFilePath))
            {
                LogMessageToListBox(listLog, "Market List was not downloaded but Market List does not exists.");
                return;
            }

            FileInfo marketFileInfo = new FileInfo(GlobalVariable.marketInfoFilePath);
            // An empty file is refused here because ReadCsvToMarketFormatDataTable calls Split on
            // the first line, which would be null.
            if (marketFileInfo.Length <= 0)
            {
                LogMessageToListBox(listLog, "Market List File exists but its size is zero");
                return;
            }

            string data = File.ReadAllText(GlobalVariable.marketInfoFilePath);
            DataTable marketTable = ReadCsvToMarketFormatDataTable(data, true);
            // At least eleven header columns are required; rows use positions 1 to 9: SKU, name,
            // URL, trial days, version, price, category, install note, coins.
            if (marketTable.Columns.Count < 11)
            {
                return;
            }

            int rowIndex = 0;
            int columnCount = marketTable.Columns.Count;

            foreach (DataRow row in marketTable.Rows)
            {
                string sku = row[1].ToString().Trim();
                string name = row[2].ToString().Trim();
                string url = row[3].ToString().Trim();
                string trialDays = row[4].ToString().Trim();
                string version = "";
                string price = "";

                if (columnCount >= 6)
                {
                    version = row[5].ToString().Trim();
                    price = row[6].ToString().Trim();
                }

                // Double quotes become spaces and are trimmed, so quoted CSV values keep their
                // text, although a comma inside quotes has already split the field.
                string refinedName = name.Replace('"', ' ').Trim();
                string refinedSKU = sku.Replace('"', ' ').Trim();
                string refinedURL = url.Replace('"', ' ').Trim();
                string category = row[7].ToString().Trim();
                string installNote = row[8].ToString().Trim();
                string coins = row[9].ToString().Trim();

                int requiredCoins = 0;
                int trialPeriod = 0;
                double versionNumber = 0;
                double fee = 0;
                bool isValidRow = false;

                // A row is kept only if trial days, version and price all parse; the version uses
                // the invariant culture and the price the thread culture, which the constructor
                // sets to invariant.
                if (trialDays != "" && version != "" && price != "" && int.TryParse(trialDays, out trialPeriod) && double.TryParse(version, NumberStyles.Any, CultureInfo.InvariantCulture, out versionNumber) && double.TryParse(price, out fee))
                {
                    isValidRow = true;
                }

                if (coins != "")
                {
                    int.TryParse(coins, out requiredCoins);
                }

                // SKUs containing -TL or SO, and the exact SKU FDW, are skipped.
                if (refinedSKU != "" && !refinedSKU.Contains("-TL") && refinedSKU != "FDW" && !refinedSKU.Contains("SO"))
                {
                    if (isValidRow)
                    {
                        string[] n = new string[14];
                        n[0] = (rowIndex + 1).ToString();
                        n[1] = refinedName.Replace("&#8211;", "-").Trim();
                        n[2] = refinedURL;

                        string skuWithTimeLimit = refinedSKU;
                        // Trial lengths 7, 10, 14 and 31 days map to a caption and a -TL suffix,
                        // for example ABC with 14 days becomes ABC-TL2W; other lengths leave the
                        // caption unset and the SKU unsuffixed. A price of 0 then overrides the
                        // caption with Unlimited but keeps the suffix.
                        if (trialPeriod == 7)
                        {
                            n[3] = "1 Week";
                            skuWithTimeLimit = refinedSKU + "-TL1W";
                        }
                        if (trialPeriod == 10)
                        {
                            n[3] = "10 days";
                            skuWithTimeLimit = refinedSKU + "-TL10D";
                        }
                        if (trialPeriod == 14)
                        {
                            n[3] = "2 Weeks";
                            skuWithTimeLimit = refinedSKU + "-TL2W";
                        }
                        if (trialPeriod == 31)
                        {
                            n[3] = "1 Month";
                            skuWithTimeLimit = refinedSKU + "-TL1MN";
                        }
                        if (trialPeriod == 0)
                        {
                            n[3] = "Not Available";
                        }
                        if (fee == 0)
                        {
                            n[3] = "Unlimited";
                        }

                        // A free trial counts as installed when userOrderInfo1 holds a row with
                        // order ID 00000 and the time-limited SKU.
                        int checkOut = FindText2D(userOrderInfo1, 0, "00000", 1, skuWithTimeLimit);
                        if (checkOut >= 0)
                        {
                            marketInstalledList.Add(true);
                            n[4] = "True";
                        }
                        else
                        {
                            marketInstalledList.Add(false);
                            n[4] = "";
                        }

                        n[5] = requiredCoins.ToString();
                        n[6] = version;
                        n[7] = "Paid";
                        if (fee == 0)
                        {
                            n[7] = "Free";
                        }
                        n[8] = price;
                        n[9] = category;
                        n[10] = installNote;
                        n[11] = refinedSKU;

                        dataGridView3.Rows.Add(n);
                        // Version and price are written back as doubles so the grid sorts them
                        // numerically and dataGridView3_MouseClick can cast the price cell to
                        // double; rowIndex is still valid because the grid is sorted only after
                        // the loop.
                        dataGridView3.Rows[rowIndex].Cells[6].Value = versionNumber;
                        dataGridView3.Rows[rowIndex].Cells[8].Value = fee;

                        // These lists are appended in the same order as the rows, but after the
                        // sort below grid rows and list indexes no longer match, so lookups go by
                        // SKU.
                        marketProductNameList.Add(refinedName);
                        marketProductSKUList.Add(refinedSKU);
                        marketProductURLList.Add(refinedURL);
                        marketCategoryList.Add(category);
                        productFeeList.Add(fee);
                        marketRequiredCoinList.Add(requiredCoins);

                        rowIndex++;
                    }
                }
            }

            // Sorts by the trial-period caption column in ascending order.
            dataGridView3.Sort(dataGridView3.Columns[3], ListSortDirection.Ascending);
            dataGridView3.ClearSelection();
            LogMessageToListBox(listLog, "Market List Loading Completed. (Download: " + isDownload + ")");
            dataGridView3.Update();
            dataGridView3.Refresh();
        }

        private void ClearDataGridView()
        {
            // DoubleBuffered is a protected property, so it is set through reflection to reduce
            // flicker while rows are added.
            typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty, null, dataGridView3, new object[] { true });

            this.dataGridView3.AllowUserToDeleteRows = true;
            this.dataGridView3.RowHeadersVisible = false;
            this.dataGridView3.BackgroundColor = SystemColors.Control;

            this.dataGridView3.DataSource = null;
            this.dataGridView3.Columns.Clear();
            this.dataGridView3.Rows.Clear();

            foreach (DataGridViewRow dk in this.dataGridView3.Rows)
            {
                this.dataGridView3.Rows.Remove(dk);
            }

            this.dataGridView3.AllowUserToDeleteRows = false;
            // Rebuilds exactly twelve unbound columns; their order must match the fourteen-element
            // row arrays LoadMarketInfo adds, of which elements 12 and 13 have no column and are
            // not set.
            this.dataGridView3.ColumnCount = 12;

            this.dataGridView3.Columns[0].Name = "Index";
            this.dataGridView3.Columns[0].Width = 5;
            this.dataGridView3.Columns[0].Frozen = false;
            this.dataGridView3.Columns[0].Resizable = DataGridViewTriState.False;
            this.dataGridView3.Columns[0].Visible = false;

            this.dataGridView3.Columns[1].Name = "Product Name";
            this.dataGridView3.Columns[1].Width = 200;
            this.dataGridView3.Columns[1].Frozen = false;

            // The link column draws its text in white and, when selected, in the selection
            // background colour.
            this.dataGridView3.Columns[2].Name = "Product Link (Select text in cell, right click to get copy menu)";
            this.dataGridView3.Columns[2].Width = 5;
            this.dataGridView3.Columns[2].Frozen = false;
            this.dataGridView3.Columns[2].DefaultCellStyle.ForeColor = Color.White;
            this.dataGridView3.Columns[2].DefaultCellStyle.SelectionForeColor = this.dataGridView3.DefaultCellStyle.SelectionBackColor;

            this.dataGridView3.Columns[3].Name = "Free Trial Period";
            this.dataGridView3.Columns[3].Width = 125;
            this.dataGridView3.Columns[3].Frozen = false;

            this.dataGridView3.Columns[4].Name = "Free Trial Installed";
            this.dataGridView3.Columns[4].Width = 125;
            this.dataGridView3.Columns[4].Frozen = false;

            this.dataGridView3.Columns[5].Name = "Required Coins";
            this.dataGridView3.Columns[5].Width = 100;
            this.dataGridView3.Columns[5].Frozen = false;

            this.dataGridView3.Columns[6].Name = "Version";
            this.dataGridView3.Columns[6].Width = 80;
            this.dataGridView3.Columns[6].Frozen = false;

            this.dataGridView3.Columns[7].Name = "Free";
            this.dataGridView3.Columns[7].Width = 80;
            this.dataGridView3.Columns[7].Frozen = false;

            this.dataGridView3.Columns[8].Name = "Price (USD)";
            this.dataGridView3.Columns[8].Width = 5;
            this.dataGridView3.Columns[8].Frozen = false;
            this.dataGridView3.Columns[8].Visible = false;

            this.dataGridView3.Columns[9].Name = "Category";
            this.dataGridView3.Columns[9].Width = 80;
            this.dataGridView3.Columns[9].Frozen = false;

            this.dataGridView3.Columns[10].Name = "Install Note";
            this.dataGridView3.Columns[10].Width = 120;
            this.dataGridView3.Columns[10].Frozen = false;

            this.dataGridView3.Columns[11].Name = "Product SKU";
            this.dataGridView3.Columns[11].Width = 5;
            this.dataGridView3.Columns[11].Frozen = false;
            this.dataGridView3.Columns[11].Resizable = DataGridViewTriState.False;
            this.dataGridView3.Columns[11].Visible = false;

            this.dataGridView3.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            // The market lists are recreated together with the columns, so every reload starts
            // with empty lists aligned to the new rows.
            marketProductNameList = new List<string>();
            marketProductSKUList = new List<string>();
            marketProductURLList = new List<string>();
            marketCategoryList = new List<string>();
            productFeeList = new List<double>();
            marketRequiredCoinList = new List<int>();
            marketInstalledList = new List<bool>();
        }

        /// <summary>
        /// A right-click on a catalog row stores that product in txtData1 and the trial fields,
        /// then opens the menu; a click outside any row opens the menu with the previous selection
        /// unchanged.
        /// </summary>
        private void dataGridView3_MouseClick(object sender, MouseEventArgs e)
        {
            if (dataGridView3 == null) { return; }

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                int rowIndex = dataGridView3.HitTest(e.X, e.Y).RowIndex;
                int linkColumnIndex = 2;

                if (rowIndex >= 0)
                {
                    dataGridView3.Rows[rowIndex].Cells[linkColumnIndex].Selected = true;

                    string productName = dataGridView3.Rows[rowIndex].Cells[1].Value.ToString();
                    string freeTrialPeriod = dataGridView3.Rows[rowIndex].Cells[3].Value.ToString();
                    // The cast works because LoadMarketInfo replaced the price cell's string with
                    // a double.
                    double price = (double)dataGridView3.Rows[rowIndex].Cells[8].Value;
                    string installNote = dataGridView3.Rows[rowIndex].Cells[10].Value.ToString();

                    // A price of 0 marks the product free, and cmdActivate_B_Click then refuses
                    // the install request.
                    if (price == 0)
                    {
                        is_available = true;
                    }
                    else
                    {
                        is_available = false;
                    }

                    string freeTrialInstalled = dataGridView3.Rows[rowIndex].Cells[4].Value.ToString();
                    string productSKU = dataGridView3.Rows[rowIndex].Cells[11].Value.ToString();

                    // Uses the free-user order ID so the text has the same order,name,SKU, shape
                    // as the license list and the SKU is the catalog SKU without a time-limit
                    // suffix.
                    txtData1.Text = "00000," + productName.Trim() + "," + productSKU.Trim() + ",";
                    this.localInstallNote = installNote;

                    // Captions that do not contain No (every caption except Not Available) give
                    // max 1, with period 1 when the trial is already installed and 0 otherwise;
                    // Not Available gives 0/0.
                    if (!freeTrialPeriod.Contains("No"))
                    {
                        if (freeTrialInstalled.Trim() == "True")
                        {
                            available_free_trial_period = 1;
                            free_trial_period_max = 1;
                        }
                        else
                        {
                            available_free_trial_period = 0;
                            free_trial_period_max = 1;
                        }
                    }
                    else
                    {
                        available_free_trial_period = 0;
                        free_trial_period_max = 0;
                    }

                    is_free_trial = true;
                }

                //Create Right Mouse Menu
                ContextMenu cm = new ContextMenu();
                cm.MenuItems.Add(new MenuItem("Install Product", new EventHandler(cmdActivate_B_Click)));
                cm.MenuItems.Add(new MenuItem("Download Product", new EventHandler(cmdProductDownload_B_Click)));
                cm.MenuItems.Add(new MenuItem("Open Product Folder", new EventHandler(this.openInstalledFolder)));
                cm.MenuItems.Add(new MenuItem("Visit Product Page", new EventHandler(this.VisitProductPage)));
                // Naming the download item lets cmdProductDownload_B_Click tell that it came from
                // the catalog and apply the paid-product check.
                cm.MenuItems[1].Name = "dataGridView3_item1";

                cm.Show(dataGridView3, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Looks up the product URL by the SKU in txtData1. A selection from the license list
        /// carries a product code, which is missing from the catalog list whenever it has a -TL
        /// suffix, and then gives the VPP error.
        /// </summary>
        private void VisitProductPage(object sender, EventArgs e)
        {
            string[] dt = txtData1.Text.Split(new char[] { ',' });
            if (dt.Length < 3)
            {
                MessageBox.Show("Select Product by Selecting the Row. Error Code: VPP");
                return;
            }

            string name = dt[1].Trim();
            string SKU = dt[2].Trim();

            int index = GetIndexByValueInAList(SKU, this.marketProductSKUList);
            if (index < 0)
            {
                MessageBox.Show("Select Product by Selecting the Row. Error Code: VPP");
                return;
            }

            string productPageAddress = marketProductURLList[index].Trim();

            Uri productPageUri;
            // Only absolute http or https addresses are handed to GlobalVariable.OpenFolderPath;
            // anything else gives the invalid-address message.
            if (!Uri.TryCreate(productPageAddress, UriKind.Absolute, out productPageUri) || (productPageUri.Scheme != Uri.UriSchemeHttp && productPageUri.Scheme != Uri.UriSchemeHttps))
            {
                MessageBox.Show("Product Page Address is not valid.");
                return;
            }

            GlobalVariable.OpenFolderPath(productPageUri.AbsoluteUri);
        }

        private void openInstalledFolder(object sender, EventArgs e)
        {
            string folderPath = GlobalVariable.productFolderPath;
            GlobalVariable.OpenFolderPath(folderPath);
        }

        /// <summary>
        /// For each cancelled, failed or refunded order whose order ID and SKU pair is not yet in
        /// userOrderInfo2, records it through the native library and adds the pair to the in-memory
        /// table, so repeated calls record each pair once.
        /// </summary>
        private void CheckPaidUserOrderIDCanNotFound()
        {
            for (int i = 0; i < userOrderIDList.Count; i++)
            {
                string orderID = userOrderIDList[i].Trim();
                string sku = productSKUList[i].Trim();
                string orderStatus = userOrderInfoList[i].Trim();
                string productName = productNameList[i].Trim();
                string skuPostfix = productSKUPostFixDifferentiationList[i].Trim();

                if (orderStatus.ToLower().Contains("cancelled") || orderStatus.ToLower().Contains("failed") || orderStatus.ToLower().Contains("refunded"))
                {
                    int checkOut = FindText2D(userOrderInfo2, 0, orderID, 1, sku);
                    if (checkOut < 0)
                    {
                        NativeMethods.vmRecordBadOrderID_(orderID, txtEmail_B.Text.Trim(), sku, productName, skuPostfix);

                        if (userOrderInfo2 == null)
                        {
                            // A null table, because no file was loaded, is created with two string
                            // columns; FindText2D reads columns by position, so the names do not
                            // matter.
                            userOrderInfo2 = new DataTable();
                            userOrderInfo2.Columns.Add("Column1", typeof(string));
                            userOrderInfo2.Columns.Add("Column2", typeof(string));

                            string[] n = new string[2];
                            n[0] = orderID;
                            n[1] = sku;
                            userOrderInfo2.Rows.Add(n);
                        }
                        else
                        {
                            string[] n = new string[2];
                            n[0] = orderID;
                            n[1] = sku;
                            userOrderInfo2.Rows.Add(n);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 when no line's second field equals the SKU; a matching line whose version
        /// does not parse leaves 0 and the search goes on. Callers compare only against values
        /// above 0, so both cases show no alert.
        /// </summary>
        public static double GetProductVersionFromProductVersionFile(string fileName, string SKU)
        {
            double result = -1;

            if (!File.Exists(fileName)) { return result; }

            StreamReader sr = new StreamReader(File.OpenRead(fileName));
            sr.BaseStream.Position = 0;

            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                // All spaces are removed before splitting, so a SKU that contains spaces never
                // matches its trimmed argument.
                string refinedLine = line.Replace(" ", "");

                if (refinedLine != "")
                {
                    string[] dt = refinedLine.Split(new char[] { ',' });
                    if (dt.Length >= 3 && dt[1].Trim() == SKU.Trim() && double.TryParse(dt[2], NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                    {
                        break;
                    }
                }
            }

            sr.Close();
            return result;
        }

        /// <summary>
        /// Builds the nine columns of the seller product list and allocates the eight seller lists.
        /// </summary>
        private void InitSellerWorkListView()
        {
            listView2.Items.Clear();
            // Set the view to show details.
            listView2.View = View.Details;

            listView2.Columns.Add("Index");
            listView2.Columns[0].Width = 50;

            listView2.Columns.Add("Upload Date");
            listView2.Columns[1].Width = 150;

            listView2.Columns.Add("Product Name");
            listView2.Columns[2].Width = 250;

            listView2.Columns.Add("Product SKU");
            listView2.Columns[3].Width = 100;

            listView2.Columns.Add("Total Activation");
            listView2.Columns[4].Width = 100;

            listView2.Columns.Add("Product Version");
            listView2.Columns[5].Width = 100;

            listView2.Columns.Add("Trial Period in Days");
            listView2.Columns[6].Width = 100;

            listView2.Columns.Add("Inclusive SKUs");
            listView2.Columns[7].Width = 300;

            listView2.Columns.Add("Inclusive Product Names");
            listView2.Columns[8].Width = 500;

            workProductUploadTimeInTicksList = new List<DateTime>();
            workProductNameList = new List<string>();
            workProductSKUList = new List<string>();
            workProductActivationCountList = new List<int>();
            workProductVersionList = new List<double>();
            workFreeTrialPeriodMaxList = new List<int>();
            workInclusiveSKUsList = new List<string>();
            workInclusiveProductNamesList = new List<string>();


        }

        private void cmdOpenFile_S_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtProductFilePath_S.Text = openFileDialog1.FileName;
                // SelectionStart at Length - 1 puts the caret before the last character, so the
                // end of a long path stays in view.
                txtProductFilePath_S.SelectionStart = txtProductFilePath_S.Text.Length - 1;
                txtProductFilePath_S.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Single-product mode checks all fields and then sends RegisterProduct; package mode
        /// checks name, SKU and the SKU list and then sends RegisterPackage. The file path is sent
        /// as text; no file content is sent.
        /// </summary>
        private void cmdRegisterProduct_S_Click(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                bool isTextBoxFilled = false;
                bool textBoxValueCorrect = false;

                if (txtProductName_S.Text == "" || txtProductSKU_S.Text == "" || txtProductActivation_S.Text == "" || txtProductVersion_S.Text == "" || txtProductFilePath_S.Text == "" || txtProductTrialPeriod_S.Text == "")
                {
                    MessageBox.Show(GlobalVariable.cmdRegisterProduct_S_message1);
                    return;
                }
                else
                {
                    isTextBoxFilled = true;
                }

                int trialPeriod = 0;
                double versionDouble = 0;
                int activationInt = 0;

                // Version parses with the invariant culture; activation count and trial days must
                // be integers.
                if (Double.TryParse(txtProductVersion_S.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out versionDouble) && Int32.TryParse(txtProductActivation_S.Text, out activationInt) && Int32.TryParse(txtProductTrialPeriod_S.Text, out trialPeriod))
                {
                    textBoxValueCorrect = true;
                }
                else
                {
                    MessageBox.Show(GlobalVariable.cmdRegisterProduct_S_message2);
                    return;
                }

                if (activationInt <= 0)
                {
                    MessageBox.Show(GlobalVariable.cmdRegisterProduct_S_message3);
                    return;
                }

                // Registered SKUs may not contain -TL, which the client reserves for the
                // time-limit suffixes it builds in LoadMarketInfo.
                if (txtProductSKU_S.Text.Contains("-TL"))
                {
                    MessageBox.Show(GlobalVariable.cmdRegisterProduct_S_message4);
                    return;
                }

                // A substring test, case-insensitive: any path containing .zip or .peb anywhere
                // passes.
                if (!txtProductFilePath_S.Text.ToLower().Contains(".zip") && !txtProductFilePath_S.Text.ToLower().Contains(".peb"))
                {
                    MessageBox.Show(GlobalVariable.cmdRegisterProduct_S_message5);
                    return;
                }

                if (textBoxValueCorrect == true)
                {
                    if (isTextBoxFilled == true)
                    {
                        string productName = txtProductName_S.Text.Trim();
                        // The postfix is appended directly to the SKU, so ABC with postfix X is
                        // registered as ABCX.
                        string productSKU = txtProductSKU_S.Text.Trim() + txtProductSKUPostfix_S.Text.Trim();
                        string totalActivation = txtProductActivation_S.Text.Trim();
                        string version = txtProductVersion_S.Text.Trim();
                        string freeTrialPeriod = txtProductTrialPeriod_S.Text.Trim();
                        string filePath = txtProductFilePath_S.Text.Trim();
                        string installNote = txtInstallNote_S.Text.Trim();

                        string mes1 = "RegisterProduct," + productName + "," + productSKU + "," + totalActivation + "," + version + "," + freeTrialPeriod + "," + installNote + "," + filePath + ",End";
                        byte[] bytes = ConvertStrToBytes(mes1);

                        terminalClient.SendMessage(bytes);
                    }
                }
            }

            if (radioButton2.Checked)
            {
                if (txtProductName_S.Text == "" || txtProductSKU_S.Text == "" || txtMultipleSKUs_S.Text == "")
                {
                    MessageBox.Show(GlobalVariable.cmdRegisterProduct_S_message6);
                    return;
                }

                // The limit counts comma-separated parts, so seven commas give eight parts and are
                // refused. The same text is then inserted into a comma-joined message, where each
                // comma adds a field.
                string[] tempSKU = txtMultipleSKUs_S.Text.Split(new char[] { ',' });
                if (tempSKU.Length > 7)
                {
                    MessageBox.Show(GlobalVariable.cmdRegisterProduct_S_message7);
                    return;
                }

                string sellerEmail = txtEmail_S.Text.Trim();
                string sellerID = txtSellerID_S.Text.Trim();

                string productName = txtProductName_S.Text.Trim();
                string productSKU = txtProductSKU_S.Text.Trim();
                string inclusiveSKUs = txtMultipleSKUs_S.Text.Trim();

                string mes = "RegisterPackage," + sellerEmail + "," + sellerID + "," + productName + "," + productSKU + "," + inclusiveSKUs + ",End";
                byte[] bytes = ConvertStrToBytes(mes);

                terminalClient.SendMessage(bytes);
            }
        }

        /// <summary>
        /// Seller log-in requires email, seller ID and a five-digit PIN, connects to the same
        /// server address as the buyer log-in, and resets six seller lists after sending.
        /// </summary>
        private void cmdConnect_S_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtEmail_S.Text == "" || txtSellerID_S.Text == "")
                {
                    MessageBox.Show(GlobalVariable.cmdConnect_S_message1);
                    return;
                }

                if (!CheckDigitOnly(txtPinNumber_S.Text))
                {
                    MessageBox.Show(GlobalVariable.cmdConnect_S_message2);
                    return;
                }

                string refinedIP = GlobalVariable.serverIPAddress;
                int refinedPort = GlobalVariable.serverPortNumber;
                IPAddress ip = IPAddress.Parse(refinedIP);
                terminalClient.Connect(ip, refinedPort);

                string mes = "LogonSeller," + txtEmail_S.Text + "," + txtSellerID_S.Text + "," + txtPinNumber_S.Text + ",End";
                byte[] bytes = ConvertStrToBytes(mes);

                terminalClient.SendMessage(bytes);

                this.workProductUploadTimeInTicksList = new List<DateTime>();
                this.workProductNameList = new List<string>();
                this.workProductSKUList = new List<string>();
                this.workProductActivationCountList = new List<int>();
                this.workProductVersionList = new List<double>();
                this.workFreeTrialPeriodMaxList = new List<int>();
            }
            catch (SocketException err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void cmdClose_S_Click(object sender, EventArgs e)
        {
            terminalClient.Close();

            this.cmdConnect_S.Enabled = true;
            this.cmdClose_S.Enabled = false;

            // Index i stays 0: item 0 is removed until listView2 is empty.
            for (int i = 0; i < listView2.Items.Count; )
            {
                listView2.Items[i].Remove();
            }
        }

        /// <summary>
        /// Builds columns from the first line, then reads the string a second time for the rows.
        /// Rows with fewer fields than the header are dropped and extra fields are ignored. There
        /// is no quote handling, so a quoted comma splits a field, and repeated header names make
        /// Columns.Add throw.
        /// </summary>
        public DataTable ReadCsvToMarketFormatDataTable(string data, bool isHeaderIncluded)
        {
            DataTable csvDataTable = new DataTable();
            string line = "";
            string[] fields;
            using (StringReader sr = new StringReader(data))
            {
                line = sr.ReadLine();

                fields = line.Split(',');

                //create the DataTable's structure
                if (isHeaderIncluded)
                {
                    foreach (string field in fields)
                    {
                        csvDataTable.Columns.Add(field);
                    }
                }
                else
                {
                    int k = 0;
                    foreach (string field in fields)
                    {
                        csvDataTable.Columns.Add("Column" + k);
                        k++;
                    }
                }
            }

            using (StringReader sr = new StringReader(data))
            {
                if (isHeaderIncluded) { sr.ReadLine(); }

                //read the rest of data
                while ((line = sr.ReadLine()) != null)
                {
                    string[] values = line.Split(',');
                    if (values.Length >= fields.Length)
                    {
                        DataRow dr = csvDataTable.NewRow();
                        for (int j = 0; j < fields.Length; j++)
                        {
                            if (values[j] == "") { dr[j] = ""; }
                            else { dr[j] = values[j]; }
                        }

                        csvDataTable.Rows.Add(dr);
                    }
                }
            }

            return csvDataTable;
        }

        /// <summary>
        /// Returns an empty table when the file is missing, and null after showing a message on any
        /// read error, including an empty file whose first line is null.
        /// </summary>
        public DataTable ReadCsvToDataTable(string filePath, bool isHeaderIncluded)
        {
            DataTable csvDataTable = new DataTable();
            try
            {
                if (!File.Exists(filePath))
                {
                    LogMessageToListBox(listLog, "File Not Found (Read CSV to DataTable)");
                    return csvDataTable;
                }

                using (StreamReader sr = new StreamReader(filePath))
                {
                    string line = sr.ReadLine();
                    string[] value = line.Split(',');

                    if (isHeaderIncluded)
                    {
                        foreach (string dc in value)
                        {
                            csvDataTable.Columns.Add(dc);
                        }
                    }
                    else
                    {
                        int n = 0;
                        foreach (string dc in value)
                        {
                            csvDataTable.Columns.Add("Column" + n);
                            n++;
                        }

                        // Without a header, the reader is rewound to the start so the first line
                        // is also read as data; DiscardBufferedData is needed because the reader
                        // has already buffered past it.
                        sr.DiscardBufferedData();
                        sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                    }

                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine();
                        string[] cdRow = line.Split(',');

                        if (cdRow.Length >= value.Length)
                        {
                            DataRow dr = csvDataTable.NewRow();
                            for (int j = 0; j < value.Length; j++)
                            {
                                if (cdRow[j] == "") { dr[j] = ""; }
                                else { dr[j] = cdRow[j]; }
                            }
                            csvDataTable.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Data Reading Error. Ex:" + ex.Message);
                return null;
            }

            return csvDataTable;
        }

        /// <summary>
        /// Returns the index of the first row whose two trimmed cells equal both values exactly, -2
        /// for a null table, and -1 when either column index is out of range or nothing matches.
        /// </summary>
        public static int FindText2D(DataTable dt,int columnIndex1, string value1, int columnIndex2, string value2)
        {
            if (dt == null) { return -2; }
            if (dt.Columns.Count <= columnIndex1) { return -1; }
            if (dt.Columns.Count <= columnIndex2) { return -1; }

            string column1 = dt.Columns[columnIndex1].ColumnName;
            string column2 = dt.Columns[columnIndex2].ColumnName;

            for (int k = 0; k < dt.Rows.Count; k++)
            {
                DataRow dr = dt.Rows[k];
                string text1 = dr[column1].ToString().Trim();
                string text2 = dr[column2].ToString().Trim();

                if (text1 == value1 && text2 == value2)
                {
                    return k;
                }

            }

            return -1;
        }

        /// <summary>
        /// Single-product mode: enables the file, version, activation, trial and note fields,
        /// resets the note to the first item and disables the SKU list. The handler does not read
        /// Checked, so it runs on both checking and unchecking.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            txtProductFilePath_S.Enabled = true;
            txtProductVersion_S.Enabled = true;
            txtProductActivation_S.Enabled = true;
            txtProductTrialPeriod_S.Enabled = true;
            txtInstallNote_S.Enabled = true;
            txtInstallNote_S.Text = txtInstallNote_S.Items[0].ToString();
            txtMultipleSKUs_S.Enabled = false;
        }

        /// <summary>
        /// Package mode: disables the per-file fields, sets the note to None and enables the SKU
        /// list. Like the single-product handler, it also runs when the button is unchecked.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            txtProductFilePath_S.Enabled = false;
            txtProductVersion_S.Enabled = false;
            txtProductActivation_S.Enabled = false;
            txtProductTrialPeriod_S.Enabled = false;
            txtInstallNote_S.Enabled = false;
            txtInstallNote_S.Text = "None";
            txtMultipleSKUs_S.Enabled = true;
        }

        /// <summary>
        /// Copies one file, with overwrite, into the given MQL subfolder of every direct child of
        /// the Terminal folder under roaming ApplicationData that already has that subfolder. It
        /// returns the number of copies made and reports errors per folder.
        /// </summary>
        private int CopyExFileMQLFoloder(string filePath, string fileName,string MQLMainFolderName, string MQLSubFolderName)
        {
            string userCommonfolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string searchFolder = System.IO.Path.Combine(userCommonfolder, @"MetaQuotes\Terminal");

            int errorCount = 0;
            int successCopy = 0;
            int totalFolderCount = 0;

            if (Directory.Exists(searchFolder))
            {
                // HasWritePermissionOnDir only reads the folder's access control list, so a later
                // copy can still fail and is counted as an error.
                if (HasWritePermissionOnDir(searchFolder))
                {
                    string[] folders = System.IO.Directory.GetDirectories(searchFolder);

                    for (int i = 0; i < folders.Length; i++)
                    {
                        string destFolder = folders[i] + "\\" + MQLMainFolderName + "\\" + MQLSubFolderName + "\\";
                        if (Directory.Exists(destFolder))
                        {
                            string destFileName = destFolder + fileName;
                            totalFolderCount++;

                            try
                            {
                                System.IO.File.Copy(filePath, destFileName, true);
                                successCopy++;
                            }
                            catch (Exception ex)
                            {
                                LogMessageToListBox(listLog, fileName + " file copy error for folder: " + destFolder);
                                errorCount++;
                            }

                        }
                    }


                    if (errorCount == 0 && successCopy > 0)
                    {
                        MessageBox.Show(fileName + " files are copied to " + MQLMainFolderName + "\\" + MQLSubFolderName + " folder automatically. There is no need to put " + fileName + " manually to " + MQLSubFolderName + " Folder.");
                    }

                    if (errorCount > 0)
                    {
                        MessageBox.Show("You have " + errorCount + " copy error with " + fileName + " among " + totalFolderCount + " MetaTrader Folders. Check your Journal to find out which MQL4\\Libraries (or MQL5\\Libraries) folder have the copy problem.");
                    }
                }
                else
                {
                    MessageBox.Show("Do not Have Write Access to " + MQLMainFolderName +" Folder. Not a big deal. Please Manually copy " + fileName + " to the " + MQLSubFolderName + " folder");
                }

            }
            else
            {
                MessageBox.Show("MetaQuotes\\Terminal Folder could not found. Not a big deal. Please Manually copy " + fileName + " to the " + MQLSubFolderName + " if necessary.");
            }

            return successCopy;
        }

        /// <summary>
        /// Copies the 32-bit library into every MQL4 Libraries folder and the 64-bit library into
        /// every MQL5 Libraries folder. Both come from productFolderPath, so a missing source file
        /// shows up as one copy error per folder.
        /// </summary>
        private void CopyvmProductFileToLibraries()
        {
            string userCommonfolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string searchFolder = System.IO.Path.Combine(userCommonfolder, @"MetaQuotes\Terminal");           

            if (Directory.Exists(searchFolder))
            {
                if (HasWritePermissionOnDir(searchFolder))
                {
                    string fileName32 = "vmProduct32.dll";
                    string fileName64 = "vmProduct64.dll";

                    string sourcetFileName_32 = GlobalVariable.productFolderPath + fileName32;
                    string sourcetFileName_64 = GlobalVariable.productFolderPath + fileName64;

                    string[] folders = System.IO.Directory.GetDirectories(searchFolder);
                    int errorCount = 0;
                    int successCopy = 0;
                    int totalFolderCount = 0;

                    for (int i = 0; i < folders.Length; i++)
                    {
                        string destFolder_MQL4 = folders[i] + @"\MQL4\Libraries\";
                        string destFolder_MQL5 = folders[i] + @"\MQL5\Libraries\";

                        if (Directory.Exists(destFolder_MQL4))
                        {
                            string destFileName_32 = destFolder_MQL4 + fileName32;

                            totalFolderCount++;
                            try
                            {
                                System.IO.File.Copy(sourcetFileName_32, destFileName_32, true);
                                successCopy++;
                            }
                            catch (Exception ex)
                            {
                                LogMessageToListBox(listLog, "vmProduct32.dll file copy error for folder: " + destFolder_MQL4);
                                errorCount++;
                            }

                        }

                        if (Directory.Exists(destFolder_MQL5))
                        {
                            string destFileName_64 = destFolder_MQL5 + fileName64;

                            totalFolderCount++;
                            try
                            {
                                System.IO.File.Copy(sourcetFileName_64, destFileName_64, true);
                                successCopy++;
                            }
                            catch (Exception ex)
                            {
                                LogMessageToListBox(listLog, "vmProduct64.dll file copy error for folder: " + destFolder_MQL5);
                                errorCount++;
                            }

                        }
                    }


                    // With no terminal folders found, errorCount is 0 and the success line is
                    // logged with a copy count of 0.
                    if (errorCount == 0)
                    {
                        LogMessageToListBox(listLog, "vmProduct32.dll and vmProduct64.dll files are copied to MQL4\\Libraries (or MQL5\\Libraries) successfully. There is no need to put vmProduct32.dll and vmProduct64.dll file manually to Libraries Folder. Copy Success: " + successCopy);
                    }

                    if (errorCount > 0)
                    {
                        LogMessageToListBox(listLog, "You have " + errorCount + " copy error for vmProduct32.dll (or vmProduct64.dll) among " + totalFolderCount + " MetaTrader Folders. Check your Journal to find out which MQL4\\Libraries (or MQL5\\Libraries) folder have the copy problem.");
                    }
                }
                else
                {
                    LogMessageToListBox(listLog, "Do not Have Write Access to MQL4\\Libraries (or MQL5\\Libraries) Folder. Not a big deal. Please Manually copy vmProduct32.dll (or vmProduct64.dll) to the Libraries folder");
                }

            }
            else
            {
                LogMessageToListBox(listLog, "MetaQuotes\\Terminal Folder could not found. Not a big deal. Please Manually copy vmProduct32.dll (or vmProduct64.dll) to the Libraries folder.");
            }

        }

        /// <summary>
        /// Returns how many existing MQL4 or MQL5 Libraries folders lack their library DLL, -1 when
        /// the ACL read of the Terminal root fails, or -2 when the Terminal root does not exist.
        /// </summary>
        private int CountMissingvmProductFiles()
        {
            string userCommonfolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string searchFolder = System.IO.Path.Combine(userCommonfolder, @"MetaQuotes\Terminal");

            if (Directory.Exists(searchFolder))
            {
                if (HasWritePermissionOnDir(searchFolder))
                {
                    string fileName32 = "vmProduct32.dll";
                    string fileName64 = "vmProduct64.dll";

                    string[] folders = System.IO.Directory.GetDirectories(searchFolder);
                    int errorCount = 0;
                    int totalFolderCount = 0;
                    int mt4FolderCount = 0;
                    int mt5FolderCount = 0;

                    for (int i = 0; i < folders.Length; i++)
                    {
                        string destFolder_MQL4 = folders[i] + @"\MQL4\Libraries\";
                        string destFolder_MQL5 = folders[i] + @"\MQL5\Libraries\";
                        string destFolderOrigin = folders[i] + @"\origin.txt";

                        if (File.Exists(destFolderOrigin))
                        {
                            File.ReadAllText(destFolderOrigin);
                        }

                        if (Directory.Exists(destFolder_MQL4))
                        {
                            string destFileName_32 = destFolder_MQL4 + fileName32;

                            mt4FolderCount++;
                            totalFolderCount++;

                            if (!File.Exists(destFileName_32))
                            {
                                errorCount++;
                            }

                        }

                        if (Directory.Exists(destFolder_MQL5))
                        {
                            string destFileName_64 = destFolder_MQL5 + fileName64;

                            mt5FolderCount++;
                            totalFolderCount++;

                            if (!File.Exists(destFileName_64))
                            {
                                errorCount++;
                            }
                        }
                    }


                    LogMessageToListBox(listLog, "Total MT4 Library Folder:" + mt4FolderCount);
                    LogMessageToListBox(listLog, "Total MT5 Library Folder:" + mt5FolderCount);
                    LogMessageToListBox(listLog, "Total Library Folder:" + totalFolderCount);

                    return errorCount;
                }
                else
                {
                    MessageBox.Show("Do not Have Write Access to MQL4\\Libraries (or MQL5\\Libraries) Folder. Not a big deal. Please Manually copy vmProduct32.dll (or vmProduct64.dll) to the Libraries folder");
                    return -1;
                }

            }
            else
            {
                LogMessageToListBox(listLog, "MetaQuotes\\Terminal Folder could not found. Not a big deal. Please Manually copy vmProduct32.dll (or vmProduct64.dll) to the Libraries folder When the MetaTrader platform is installed.");
                return -2;
            }

        }

        /// <summary>
        /// Returns false only when reading the directory's access control throws
        /// UnauthorizedAccessException; PlatformNotSupportedException counts as allowed, and any
        /// other exception reaches the caller.
        /// </summary>
        private bool HasWritePermissionOnDir(string folderPath)
        {
            try
            {
                Directory.GetAccessControl(folderPath);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (PlatformNotSupportedException)
            {
                return true;
            }
        }

        //Email check
        private bool CheckValidEmail(string email)
        {
            try
            {
                // The parsed address must equal the input exactly, so a display-name form that
                // MailAddress accepts is still refused; any parse exception gives false.
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        //Input Checker
        private bool CheckDigitOnly(string input)
        {
            // Exactly five characters, each passing Char.IsDigit, which also accepts non-ASCII
            // decimal digits.
            if (input.Length != 5) { return false; }

            char[] cArray = input.ToCharArray();
            if (Char.IsDigit(cArray[0]) && Char.IsDigit(cArray[1]) && Char.IsDigit(cArray[2]) && Char.IsDigit(cArray[3]) && Char.IsDigit(cArray[4]))
            {
                return true;
            }
            return false;
        }

        private bool isAlphaNumeric(string input)
        {
            // Accepts only digits, so letters fail; an empty string returns true because the loop
            // never runs.
            int leng = input.Length;
            char[] cArray = input.ToCharArray();

            for (int i = 0; i < leng; i++)
            {
                if (!Char.IsDigit(cArray[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private void cbEmail_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEmail_B.Checked ==true)
            {
                txtEmail_B.PasswordChar = '*'; 
            }
            else
            {
                // PasswordChar '\0' turns masking off and shows the plain text.
                txtEmail_B.PasswordChar = '\0';
            }
            txtEmail_B.Select();

        }

        private void cbOrderID_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cbOrderID_B.Checked == true)
            {
                txtOrderID_B.PasswordChar = '*';
                // Hiding the order ID also hides column 1 of listView1 by setting its width to 0,
                // and showing it restores the 100 px width.
                if (listView1.Columns.Count > 1)
                {
                    listView1.Columns[1].Width = 0;
                }
            }
            else
            {
                txtOrderID_B.PasswordChar = '\0';
                if (listView1.Columns.Count > 1)
                {
                    listView1.Columns[1].Width = 100;
                }
            }
            txtOrderID_B.Select();
        }

        private void cbPinNumber_B_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPinNumber_B.Checked ==true)
            {
                txtPinNumber_B.PasswordChar = '*';
            }
            else
            {
                txtPinNumber_B.PasswordChar = '\0';
            }
            txtPinNumber_B.Select();
        }

        /// <summary>
        /// Promotes the pending snapshot to the accepted version file, so the next redraw of
        /// listView1 shows no version alert for these versions; without a pending snapshot it does
        /// nothing.
        /// </summary>
        private void cmdRemoveAlert_B_Click(object sender, EventArgs e)
        {
            if (File.Exists(GlobalVariable.productTempFilePath))
            {
                if (File.Exists(GlobalVariable.productFilePath))
                {
                    File.Delete(GlobalVariable.productFilePath);
                }

                // Move new file
                File.Copy(GlobalVariable.productTempFilePath, GlobalVariable.productFilePath);
                File.Delete(GlobalVariable.productTempFilePath);

                foreach (ListViewItem fItem in listView1.Items)
                {
                    //clear color of list item
                    fItem.BackColor = Color.White;

                }

                LogMessageToListBox(listLog, "Alert removed successfully. When you run Product License Viewer next time, you will not see the same alert any more.");
            }
        }


        /// <summary>
        /// Names and UTC offsets of the loaded markets, in the same order as the rows of
        /// dataGridView2; maxTextLength is the longest name, used to pad the headers so the colons
        /// line up.
        /// </summary>
        List<string> worldTimeTextList;
        List<int> offsetList;
        int maxTextLength = 0;

        #region Init Region
        /// <summary>
        /// Sets the local offset, builds both grids, loads one row per market from TimeLine.txt
        /// (seeding it from resources when absent), draws the first update and starts the
        /// ten-second timer.
        /// </summary>
        private void InitTradingHours()
        {
            worldTimeTextList = new List<string>();
            offsetList = new List<int>();

            maxTextLength = "Local Time".Length;
            DateTime localTime = DateTime.Now;

            // gets the local offset
            TimeSpan localOffset = DateTimeOffset.Now.Offset;
            // Only the Hours part of the offset is kept, so a +5:30 zone is treated as +5, which
            // shifts the session columns by 30 minutes.
            timeOffsetInHour = localOffset.Hours;

            textBox1.Text = "Local Time Offset: " + timeOffsetInHour.ToString() + " Hours";

            this.localTime = localTime.ToString();
            localGMTOffset = timeOffsetInHour.ToString();

            //Init dataGridView2
            dataGridView2.DefaultCellStyle.SelectionBackColor = Color.Red;
            // Selection back and fore colours are both red, so the selected current-time column
            // shows as a solid red bar.
            dataGridView2.DefaultCellStyle.SelectionForeColor = Color.Red;

            // Each 15-minute cell gets an equal integer share of the width left after the row
            // header; the remainder pixels are unused.
            int reminderWidth = dataGridView2.Width - dataGridViewHeaderCellWidth;
            cellWidthOfEachColumnInDataGridView1andView2 = reminderWidth / (24 * intervalMinitePerHour);
            width1 = cellWidthOfEachColumnInDataGridView1andView2 * intervalMinitePerHour;

            InitializeDataGridView1();
            InitializeDataGridView2();

            cellHeight1 = dataGridView1.Height;
            cellHeight2 = dataGridView2.Height;

            // TimeLine.txt lives in the product folder, so it must be created after
            // productFolderPath is set in the constructor.
            string timeLinePath = GlobalVariable.productFolderPath + "TimeLine.txt";
            if (File.Exists(timeLinePath))
            {
                //Load command and text for displaying
                LoadCommand(timeLinePath);
            }
            else
            {
                string column = Resources.TimeLine;
                File.WriteAllText(timeLinePath, column);
                LoadCommand(timeLinePath);
            }

            //Display time information
            UpdateTimeLine();

            int elapsedEvent = 10;
            System.Timers.Timer aTimer = new System.Timers.Timer();
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);

            // Set the Interval to 10 seconds.
            aTimer.Interval = 1000 * elapsedEvent;
            aTimer.Enabled = true;

            // With SynchronizingObject set to the form, Elapsed runs on the UI thread; the first
            // tick comes ten seconds after Enabled, so setting it after Enabled still takes effect
            // in time.
            aTimer.SynchronizingObject = this;

            LogMessageToListBox(listLog, "World Trading Hour Indicator Loaded.");
        }

        /// <summary>
        /// Each line is name,colour,start hour,start minute,end hour,end minute,UTC offset. Lines
        /// with fewer than seven fields or any non-integer number are skipped, and an invalid
        /// colour falls back to black.
        /// </summary>
        private void LoadCommand(string filePath)
        {
            if (!File.Exists(filePath))
            {
                LogMessageToListBox(listLog, "TimeLine.txt file not found.");
                return;
            }

            try
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        string[] dt = line.Split(new char[] { ',' });

                        string worldText, startHour, startMin, endHour, endMin, offsetHour;
                        if (dt.Length >= 7)
                        {
                            worldText = dt[0];
                            string htmlColor = dt[1];
                            startHour = dt[2];
                            startMin = dt[3];
                            endHour = dt[4];
                            endMin = dt[5];
                            offsetHour = dt[6];

                            int iStartHour = 0;
                            int iStartMin = 0;
                            int iEndHour = 0;
                            int iEndMin = 0;
                            int iOffset = 0;

                            int parsedNumberCount = 0;

                            if (int.TryParse(startHour, out iStartHour)) { parsedNumberCount++; }
                            if (int.TryParse(startMin, out iStartMin)) { parsedNumberCount++; }
                            if (int.TryParse(endHour, out iEndHour)) { parsedNumberCount++; }
                            if (int.TryParse(endMin, out iEndMin)) { parsedNumberCount++; }
                            if (int.TryParse(offsetHour, out iOffset)) { parsedNumberCount++; }

                            if (parsedNumberCount >= 5)
                            {
                                Color convertedColor = Color.Black;
                                if (CheckValidFormatHtmlColor(htmlColor))
                                {
                                    convertedColor = System.Drawing.ColorTranslator.FromHtml(htmlColor);
                                }

                                // The row and the name and offset entries are added in the same
                                // step, which keeps worldTimeTextList, offsetList and the grid
                                // rows aligned for UpdateTimeLine.
                                AddTradingHours(worldText, convertedColor, iStartHour, iStartMin, iEndHour, iEndMin, iOffset);
                                worldTimeTextList.Add(worldText);
                                offsetList.Add(iOffset);

                                if (worldText.Length > maxTextLength)
                                {
                                    maxTextLength = worldText.Length;
                                }

                                LogMessageToListBox(listLog, worldText + "," + iOffset);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessageToListBox(listLog, "Time Line Loading Error: " + ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Determines whether the input is valid HTML color.
        /// </summary>
        /// <param name="inputColor">Color.</param>
        /// <returns></returns>
        protected static bool CheckValidFormatHtmlColor(string inputColor)
        {
            try
            {
                // FromHtml throws on text it cannot convert, which is what this check relies on.
                Color convertedColor = System.Drawing.ColorTranslator.FromHtml(inputColor);
                return (true);
            }
            catch (Exception)
            {
                return (false);
            }
        }

        /// <summary>
        /// Initialize DataGridView1
        /// </summary>
        private void InitializeDataGridView1()
        {
            // Same row-header width as dataGridView2, so the 24 hour columns of width width1 sit
            // exactly over four 15-minute cells each.
            this.dataGridView1.RowHeadersWidth = this.dataGridViewHeaderCellWidth;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = true;
            this.dataGridView1.RowHeadersVisible = true;
            this.dataGridView1.BackgroundColor = SystemColors.Control;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;

            this.dataGridView1.DataSource = null;
            this.dataGridView1.Columns.Clear();
            this.dataGridView1.Rows.Clear();

            foreach (DataGridViewRow dk in this.dataGridView1.Rows)
            {
                this.dataGridView1.Rows.Remove(dk);
            }


            {
                dataGridView1.AllowUserToDeleteRows = false;
                int columCount = 24;
                dataGridView1.ColumnCount = columCount;
                for (int i = 0; i < columCount; i++)
                {
                    this.dataGridView1.Columns[i].Name = i.ToString();
                    this.dataGridView1.Columns[i].Width = width1;
                    this.dataGridView1.Columns[i].Frozen = false;
                    this.dataGridView1.Columns[i].Resizable = DataGridViewTriState.False;
                }
            }
        }

        private void InitializeDataGridView2()
        {
            this.dataGridView2.RowHeadersWidth = this.dataGridViewHeaderCellWidth;

            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.RowHeadersVisible = true;
            this.dataGridView2.ColumnHeadersVisible = false;
            this.dataGridView2.BackgroundColor = SystemColors.Control;
            this.dataGridView2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            this.dataGridView2.AllowUserToResizeRows = false;

            this.dataGridView2.DataSource = null;
            this.dataGridView2.Columns.Clear();
            this.dataGridView2.Rows.Clear();

            foreach (DataGridViewRow dk in this.dataGridView2.Rows)
            {
                this.dataGridView2.Rows.Remove(dk);
            }


            {
                // 96 columns named 1 to 96, one per 15 minutes, plus one blank seed row. The seed
                // row stays last because AddTradingHours labels the row before the one it adds.
                int columCount = 24 * intervalMinitePerHour;
                dataGridView2.AllowUserToDeleteRows = false;
                dataGridView2.ColumnCount = columCount;
                for (int i = 0; i < columCount; i++)
                {
                    this.dataGridView2.Columns[i].Name = (i + 1).ToString();
                    this.dataGridView2.Columns[i].Width = cellWidthOfEachColumnInDataGridView1andView2;
                    this.dataGridView2.Columns[i].Frozen = false;
                    this.dataGridView2.Columns[i].Resizable = DataGridViewTriState.False;
                }

                string[] n = new string[columCount];
                for (int j = 0; j < columCount; j++)
                {
                    n[j] = "";
                }

                this.dataGridView2.Rows.Add(n);
                int lastRow = this.dataGridView2.Rows.Count - 1;
                this.dataGridView2.Rows[lastRow].HeaderCell.Value = "Local Time";

                foreach (DataGridViewColumn d in this.dataGridView2.Columns)
                {
                    d.SortMode = DataGridViewColumnSortMode.NotSortable;
                    d.Selected = false;
                }

                this.dataGridView2.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
            }
        }

        #endregion

        #region Contents

        // A method to add trading hour
        public void AddTradingHours(string text, Color rowColor, int startHour, int startMinute, int endHour, int endMinute, int offset)
        {
            // hourDiff moves market-local hours to local hours. Example with local +1, market -5
            // (hourDiff 6) and a 9:30 to 16:00 session: start 570/15 + 24 = 62, end 960/15 + 24 =
            // 88, so cells 62 to 87 are coloured.
            int hourDiff = timeOffsetInHour - offset;

            // to convert hours into minute
            int startTimeInMinute = startHour * 60 + startMinute;

            // to convert hours into minute
            int endTimeInMinute = endHour * 60 + endMinute;

            int startColumnIndex = startTimeInMinute / (60 / intervalMinitePerHour) + hourDiff * intervalMinitePerHour;
            int endColumnIndex = endTimeInMinute / (60 / intervalMinitePerHour) + hourDiff * intervalMinitePerHour;

            int upperLimit = 24 * intervalMinitePerHour;

            string[] n1 = new string[upperLimit];
            for (int j = 0; j < upperLimit; j++)
            {
                n1[j] = "";
            }

            // Both ends past the last cell: wrap both back by 96, for example 100 to 104 becomes 4
            // to 8.
            if (startColumnIndex > upperLimit - 1 && endColumnIndex > upperLimit - 1)
            {
                //when 10 to 9
                startColumnIndex = startColumnIndex - upperLimit;
                endColumnIndex = endColumnIndex - upperLimit;

                dataGridView2.Rows.Add(n1);
                // After Rows.Add, the new blank row is last, so Count - 2 is the row that was
                // blank before; the market is written there, leaving the blank row at the end.
                int lastRow = this.dataGridView2.Rows.Count - 2;
                this.dataGridView2.Rows[lastRow].HeaderCell.Value = text;


                for (int i = startColumnIndex; i < endColumnIndex; i++)
                {
                    this.dataGridView2.Rows[lastRow].Cells[i].Style.BackColor = rowColor;
                }
            }
            else if (startColumnIndex >= 0 && startColumnIndex <= upperLimit - 1 && endColumnIndex > upperLimit - 1)
            {
                // when 7 to 9
                endColumnIndex = endColumnIndex - upperLimit;

                dataGridView2.Rows.Add(n1);
                int lastRow = this.dataGridView2.Rows.Count - 2;
                this.dataGridView2.Rows[lastRow].HeaderCell.Value = text;

                for (int i = startColumnIndex; i < upperLimit; i++)
                {
                    this.dataGridView2.Rows[lastRow].Cells[i].Style.BackColor = rowColor;
                }

                for (int i = 0; i < endColumnIndex; i++)
                {
                    this.dataGridView2.Rows[lastRow].Cells[i].Style.BackColor = rowColor;
                }
            }
            else if (startColumnIndex < 0 && endColumnIndex >= 0 && endColumnIndex <= upperLimit - 1)
            {
                // when -2 to 4                
                startColumnIndex = upperLimit + startColumnIndex;

                dataGridView2.Rows.Add(n1);
                int lastRow = this.dataGridView2.Rows.Count - 2;
                this.dataGridView2.Rows[lastRow].HeaderCell.Value = text;

                for (int i = startColumnIndex; i < upperLimit; i++)
                {
                    this.dataGridView2.Rows[lastRow].Cells[i].Style.BackColor = rowColor;
                }

                for (int i = 0; i < endColumnIndex; i++)
                {
                    this.dataGridView2.Rows[lastRow].Cells[i].Style.BackColor = rowColor;
                }
            }
            else if (startColumnIndex < 0 && endColumnIndex < 0)
            {
                // when -8 to -5
                startColumnIndex = upperLimit + startColumnIndex;
                // Both ends negative: both wrap by 96, and they are swapped when the wrapped end
                // comes before the start.
                endColumnIndex = upperLimit + endColumnIndex;

                int temp;
                if (endColumnIndex < startColumnIndex)
                {
                    temp = startColumnIndex;
                    startColumnIndex = endColumnIndex;
                    endColumnIndex = temp;
                }

                dataGridView2.Rows.Add(n1);
                int lastRow = this.dataGridView2.Rows.Count - 2;
                this.dataGridView2.Rows[lastRow].HeaderCell.Value = text;

                for (int i = startColumnIndex; i < endColumnIndex; i++)
                {
                    this.dataGridView2.Rows[lastRow].Cells[i].Style.BackColor = rowColor;
                }
            }
            else
            {
                dataGridView2.Rows.Add(n1);
                int lastRow = this.dataGridView2.Rows.Count - 2;

                this.dataGridView2.Rows[lastRow].HeaderCell.Value = text;

                for (int i = startColumnIndex; i < endColumnIndex; i++)
                {
                    this.dataGridView2.Rows[lastRow].Cells[i].Style.BackColor = rowColor;
                }


            }
        }

        /// <summary>
        /// Runs every ten seconds on the UI thread; it does nothing unless InitTradingHours
        /// completed.
        /// </summary>
        public void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            if (save_time_good == true)
            {
                UpdateTimeLine();
            }
        }

        public void UpdateTimeLine()
        {
            //Determine selected column
            int hour = DateTime.Now.Hour;
            int min = DateTime.Now.Minute;
            // Minutes since midnight divided by 15 gives the current cell, for example 14:37 gives
            // 877/15 = 58.
            int selectedCellNumber = (hour * 60 + min) / (60 / intervalMinitePerHour);
            if (selectedCellNumber < dataGridView2.Columns.Count)
            {
                dataGridView2.ClearSelection();
                dataGridView2.Columns[selectedCellNumber].Selected = true;
            }

            //Update GMT time line
            DateTime localTime = DateTime.Now;
            var myTime = new DateTimeOffset(localTime);
            var gmtTime = myTime.ToUniversalTime();
            textBox3.Text = "GMT Time: " + gmtTime.DateTime.ToString("yyyy-MM-dd HH:mm  ddd");

            // Eastern and London times are converted with Windows zone IDs, so their daylight
            // saving follows the system rules rather than the offsets from the file.
            DateTime localTimeInEst = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(localTime, TimeZoneInfo.Local.Id, "Eastern Standard Time");
            DateTime localTimeInLondon = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(localTime, TimeZoneInfo.Local.Id, "GMT Standard Time");
    

            //Update Time Line
            int loopNumber = 0;
            // Headers are rewritten only while the market count equals the row count minus the
            // trailing blank row, the layout AddTradingHours keeps.
            if (worldTimeTextList.Count == dataGridView2.Rows.Count - 1)
            {
                int localTimeTitleLength = "Local Time:".Length;
                int requredPaddingNumber = maxTextLength - localTimeTitleLength + 1;

                dataGridView1.TopLeftHeaderCell.Value = "        Local Time" + GetPadding(requredPaddingNumber) + ": " + DateTime.Now.ToString("yyyy-MM-dd  HH:mm  ddd");

                for (int k = 0; k < dataGridView2.Rows.Count - 1; k++)
                {
                    // Most rows use the file offset through GetTimeByGMTOffset; names containing
                    // both new and york, or containing london, use the system-zone conversions
                    // instead.
                    DateTime dtKind = GetTimeByGMTOffset(offsetList[loopNumber]);

                    if (worldTimeTextList[loopNumber].ToLower().Contains("new") && worldTimeTextList[loopNumber].ToLower().Contains("york"))
                    {
                        dtKind = localTimeInEst;
                    }

                    if (worldTimeTextList[loopNumber].ToLower().Contains("london"))
                    {
                        dtKind = localTimeInLondon;
                    }


                    int paddingLength = worldTimeTextList[loopNumber].Length;
                    // Pads each name to the longest one plus one space, for example 8 spaces after
                    // Tokyo when the longest name has 12 characters; negative counts are clamped
                    // to 0.
                    int requredPaddingNumber2 = maxTextLength - paddingLength + 1;

                    if (requredPaddingNumber2 < 0) { requredPaddingNumber2 = 0; }

                    string timeLine = worldTimeTextList[loopNumber] + GetPadding(requredPaddingNumber2) + ": " + dtKind.ToString("yyyy-MM-dd  HH:mm   ddd");
                    this.dataGridView2.Rows[k].HeaderCell.Value = timeLine;
                    loopNumber++;
                }
            }

            // Repaints the whole form on every tick.
            this.Refresh();
        }

        private string GetPadding(int length)
        {
            // Returns length spaces, or an empty string for 0 or a negative length.
            string result = "";
            for (int i = 0; i < length; i++)
            {
                result = result + " ";
            }
            return result;
        }

        private DateTime GetTimeByGMTOffset(int offset)
        {
            // The offset is added to UTC, and one more hour is added when the local machine's time
            // zone reports daylight saving for that value, so the test follows the local zone
            // rather than the market's zone.
            var nowInGmt = DateTime.UtcNow.AddHours(offset);

            if (TimeZoneInfo.Local.IsDaylightSavingTime(nowInGmt)) { nowInGmt = nowInGmt.AddHours(1); }
            return nowInGmt;
        }

        #endregion

 
    }
}
