/*
 * Exercises the store and paid-product tabs: context-menu actions on store rows, licence rows
 * returned by the server, the alert and reset buttons, and the hide check boxes. Licence builds
 * the licence line the server returns, and RuleTests reuse it. StoreRow and PaidRow turn a row
 * into a screen point that ChooseFromContextMenu clicks on. LogInWithLicence seeds the server with
 * a licence and writes the saved version file before logging in. Message boxes are closed one by
 * one, in the order the client opens them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectA.ClientHost.Tests
{
    public class ProductTests
    {
        /// <summary>
        /// The fields are "License", order ID, status, a purchase date formatted dd/MM/yyyy and set
        /// daysAgo before today, product code, an empty field, name, two fields of 1, version, "MT4
        /// Expert", and an empty trailing field. For example, daysAgo 3 dates the licence three
        /// days before today.
        /// </summary>
        internal static string Licence(string orderID, string status, int daysAgo, string code, string name, string version)
        {
            return "License," + orderID + "," + status + "," + DateTime.Today.AddDays(-daysAgo).ToString("dd/MM/yyyy") + "," + code + ",," + name + ",1,1," + version + ",MT4 Expert,";
        }

        /// <summary>
        /// Returns a point 5 pixels into the name cell of the first row whose column 1 equals
        /// productName, centred vertically. First throws when no row matches.
        /// GetCellDisplayRectangle returns an empty rectangle for a cell that is not on screen, so
        /// the row must be visible.
        /// </summary>
        internal static Point StoreRow(Control grid, string productName)
        {
            DataGridView store = (DataGridView)grid;
            int row = store.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString() == productName).Index;
            Rectangle cell = store.GetCellDisplayRectangle(1, row, false);
            return new Point(cell.X + 5, cell.Y + cell.Height / 2);
        }

        /// <summary>
        /// Always targets the first item, and throws when the list is empty.
        /// </summary>
        internal static Point PaidRow(Control list)
        {
            Rectangle item = ((ListView)list).Items[0].Bounds;
            return new Point(item.X + 5, item.Y + item.Height / 2);
        }

        /// <summary>
        /// The server licence carries version 2.1, while the version file records savedVersion for
        /// the same code. Passing "2.0" therefore gives a version mismatch and "2.1" a match. The
        /// file is written before LogIn so it is already on disk when the licence arrives.
        /// </summary>
        private static void LogInWithLicence(ClientWindow client, StoreServer.Server server, string savedVersion)
        {
            server.LicenceLines.Add(Licence("12345", "Completed", 3, "PAIDEA-TL2W", "Trend Follower Expert", "2.1"));
            File.WriteAllText(GlobalVariable.productFilePath, "Trend Follower Expert,PAIDEA-TL2W," + savedVersion + Environment.NewLine);
            client.LogIn("buyer@example.com", "12345", "54321");
            client.SelectTab("tabControl1", "Your Paid Product");
        }

        [Fact]
        public void DownloadProductInstallsTheFreeProductsFilesIntoEachMetaTraderFolder()
        {
            // Builds one terminal folder under the new home with both indicator folders. The
            // expected message boxes are the zip completion first, then one "copied to" message
            // for each folder, after which the .ex4 and .ex5 files must exist.
            string terminal = Path.Combine(ClientWindow.NewHome(), "config", "MetaQuotes", "Terminal", "T1");
            Directory.CreateDirectory(Path.Combine(terminal, "MQL4", "Indicators"));
            Directory.CreateDirectory(Path.Combine(terminal, "MQL5", "Indicators"));
            using (StoreServer.Server server = ClientWindow.StartServer())
            using (ClientWindow client = new ClientWindow())
            {
                client.LogIn("", "00000", "");
                client.SelectTab("tabControl1", "MetaTrader Store");

                client.ChooseFromContextMenu("dataGridView3", grid => StoreRow(grid, "Session Highlighter Indicator"), "Download Product");

                Assert.Equal("FREEIND.zip Download Completed!", client.CloseMessageBox());
                Assert.Contains("copied to MQL", client.CloseMessageBox());
                Assert.Contains("copied to MQL", client.CloseMessageBox());
                Assert.True(File.Exists(Path.Combine(terminal, "MQL4", "Indicators", "SessionHighlighter.ex4")));
                Assert.True(File.Exists(Path.Combine(terminal, "MQL5", "Indicators", "SessionHighlighter.ex5")));
            }
        }

        [Fact]
        public void InstallProductAsksTheServerForATrialAndShowsItsRefusal()
        {
            ClientWindow.NewHome();
            using (StoreServer.Server server = ClientWindow.StartServer())
            using (ClientWindow client = new ClientWindow())
            {
                client.LogIn("", "00000", "");
                client.SelectTab("tabControl1", "MetaTrader Store");

                // On a paid row, Install Product asks the server for a trial. The server refuses,
                // and its message is message16 followed by the code it sends.
                client.ChooseFromContextMenu("dataGridView3", grid => StoreRow(grid, "Trend Follower Expert"), "Install Product");

                Assert.Equal(GlobalVariable.m_TerminalClient_message16 + "UTF", client.CloseMessageBox());
            }
        }

        [Fact]
        public void StoreMenuRefusesWhatTheRowDoesNotAllowWithoutAskingTheServer()
        {
            ClientWindow.NewHome();
            // The market file is copied in before the window starts, so the store is filled
            // without logging in and the first install is refused with the not-logged-on message.
            // After log in, each case is refused by its row's own rule with its own message.
            File.Copy(ClientWindow.StandInMarketFile, GlobalVariable.marketInfoFilePath);
            using (StoreServer.Server server = ClientWindow.StartServer())
            using (ClientWindow client = new ClientWindow())
            {
                client.SelectTab("tabControl1", "MetaTrader Store");
                client.ChooseFromContextMenu("dataGridView3", grid => StoreRow(grid, "Trend Follower Expert"), "Install Product");
                Assert.Equal(GlobalVariable.cmdNotLoggedOn, client.CloseMessageBox());

                client.LogIn("", "00000", "");
                var cases = new[]
                {
                    new { Product = "Trend Follower Expert", Item = "Download Product", Message = GlobalVariable.cmdProductDownload_B_message5 },
                    new { Product = "Volume Profile Indicator", Item = "Download Product", Message = GlobalVariable.cmdProductDownload_B_message3 },
                    new { Product = "Volume Profile Indicator", Item = "Install Product", Message = GlobalVariable.cmdActivate_B_message3 },
                    new { Product = "Session Highlighter Indicator", Item = "Install Product", Message = GlobalVariable.cmdActivate_B_message5 },
                };
                foreach (var refusal in cases)
                {
                    client.ChooseFromContextMenu("dataGridView3", grid => StoreRow(grid, refusal.Product), refusal.Item);
                    Assert.Equal(refusal.Message, client.CloseMessageBox());
                }
            }
        }

        [Fact]
        public void OpenProductFolderAndVisitProductPageHandTheirAddressToTheDesktop()
        {
            string home = ClientWindow.NewHome();
            string opened = Path.Combine(home, "opened.txt");
            Directory.CreateDirectory(Path.Combine(home, "bin"));
            // Puts a shell script named xdg-open first on PATH. The script appends its first
            // argument to opened.txt, so open requests are recorded rather than launched. This
            // needs a Unix shell and chmod, and the PATH change applies to the whole test process.
            File.WriteAllText(Path.Combine(home, "bin", "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(home, "bin", "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", Path.Combine(home, "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            // The header line comes from ClientWindow's market file, followed by two rows. The
            // second row's page address uses ftp, which the client must reject with a message box
            // instead of opening it.
            File.WriteAllText(GlobalVariable.marketInfoFilePath, File.ReadLines(ClientWindow.StandInMarketFile).First() + "\n"
                + "1,FREEIND,Session Highlighter Indicator,https://example.com/products/FREEIND,0,1.0,0,Indicator,MT4 Indicator,0,\n"
                + "2,MIRROR,Mirror Indicator,ftp://example.com/mirror,0,1.0,0,Indicator,MT4 Indicator,0,\n");
            using (ClientWindow client = new ClientWindow())
            {
                client.SelectTab("tabControl1", "MetaTrader Store");

                client.ChooseFromContextMenu("dataGridView3", grid => StoreRow(grid, "Session Highlighter Indicator"), "Open Product Folder");
                client.ChooseFromContextMenu("dataGridView3", grid => StoreRow(grid, "Session Highlighter Indicator"), "Visit Product Page");
                // Both requests reach the script asynchronously, so the test waits for two lines.
                // It then expects the product folder path with a trailing '/' followed by the page
                // address.
                client.WaitFor(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2, "the desktop to get both");
                Assert.Equal(new[] { Path.Combine(Application.StartupPath, "ProductFolder") + "/", "https://example.com/products/FREEIND" }, File.ReadAllLines(opened));

                client.ChooseFromContextMenu("dataGridView3", grid => StoreRow(grid, "Mirror Indicator"), "Visit Product Page");
                Assert.Equal("Product Page Address is not valid.", client.CloseMessageBox());
            }
        }

        [Fact]
        public void PaidProductListShowsTheLicenceInRedForANewVersionAndTheServerRefusesItsInstallAndDownload()
        {
            ClientWindow.NewHome();
            using (StoreServer.Server server = ClientWindow.StartServer())
            using (ClientWindow client = new ClientWindow())
            {
                // The saved version 2.0 is older than the licence's 2.1, so the single row shows
                // the order ID in column 1, a red background and "New Version Detected." in column
                // 10. Both menu actions are then refused by the server with their own messages.
                LogInWithLicence(client, server, "2.0");

                ListViewItem row = client.Read(() => client.Get<ListView>("listView1").Items.Cast<ListViewItem>().Single());
                Assert.Equal("12345", client.Read(() => row.SubItems[1].Text));
                Assert.Equal(Color.Red, client.Read(() => row.BackColor));
                Assert.Equal("New Version Detected.", client.Read(() => row.SubItems[10].Text));

                client.ChooseFromContextMenu("listView1", PaidRow, "Install Product (Step 1)");
                Assert.Equal(GlobalVariable.m_TerminalClient_message11, client.CloseMessageBox());
                client.ChooseFromContextMenu("listView1", PaidRow, "Download Product (Step 2)");
                Assert.Equal(GlobalVariable.m_TerminalClient_message18 + "DLF", client.CloseMessageBox());
            }
        }

        [Fact]
        public void RemoveAlertSavesTheListedVersionsAndClearsTheRed()
        {
            ClientWindow.NewHome();
            using (StoreServer.Server server = ClientWindow.StartServer())
            using (ClientWindow client = new ClientWindow())
            {
                LogInWithLicence(client, server, "2.0");

                // Remove Alert must write the listed version 2.1 for the code into the product
                // file and turn the row white again.
                client.Click("cmdRemoveAlert_B");

                Assert.Equal(Color.White, client.Read(() => client.Get<ListView>("listView1").Items[0].BackColor));
                Assert.Equal(2.1, FrmClient.GetProductVersionFromProductVersionFile(GlobalVariable.productFilePath, "PAIDEA-TL2W"));
            }
        }

        [Fact]
        public void ResetInstallationRemovesTheLocalActivationRecords()
        {
            ClientWindow.NewHome();
            // Two activation record files are written before the window starts. After log in,
            // column 7 of the paid row reads "True", and Reset Installation must delete both
            // files.
            File.WriteAllText(GlobalVariable.userOrderInfoPath1, "12345,PAIDEA-TL2W,buyer@example.com,Trend Follower Expert,MT4 Expert\n");
            File.WriteAllText(GlobalVariable.userOrderInfoPath2, "67890,PAIDIND,buyer@example.com,Volume Profile Indicator,\n");
            using (StoreServer.Server server = ClientWindow.StartServer())
            using (ClientWindow client = new ClientWindow())
            {
                LogInWithLicence(client, server, "2.1");
                Assert.Equal("True", client.Read(() => client.Get<ListView>("listView1").Items[0].SubItems[7].Text));

                // The handler is attached on the window's thread through Do and records
                // InvokeRequired on each change. Two changes, off and then on, must each record
                // false.
                List<bool> changedOffTheUiThread = new List<bool>();
                client.Do(() => client.Get<Button>("cmdResetActivation").EnabledChanged += (sender, e) => changedOffTheUiThread.Add(((Control)sender).InvokeRequired));

                client.Click("cmdResetActivation");

                Assert.False(File.Exists(GlobalVariable.userOrderInfoPath1));
                Assert.False(File.Exists(GlobalVariable.userOrderInfoPath2));
                // The button is off for 5 seconds, and both changes happen on the window's own thread
                client.WaitFor(() => changedOffTheUiThread.Count == 2 && client.Get<Button>("cmdResetActivation").Enabled, "Reset Installation to be enabled again");
                Assert.Equal(new[] { false, false }, changedOffTheUiThread);
            }
        }

        [Fact]
        public void HideBoxesMaskTheirFieldsAndTheOrderIDColumn()
        {
            ClientWindow.NewHome();
            using (ClientWindow client = new ClientWindow())
            {
                // Checking all three boxes masks each field with '*' and sets the order ID column
                // (index 1) to zero width. Unchecking the order ID box restores '\0' and a width
                // of 100.
                client.Do(() => client.Get<CheckBox>("cbEmail_B").Checked = true);
                client.Do(() => client.Get<CheckBox>("cbOrderID_B").Checked = true);
                client.Do(() => client.Get<CheckBox>("cbPinNumber_B").Checked = true);

                Assert.Equal(new[] { '*', '*', '*' }, client.Read(() => new[] { "txtEmail_B", "txtOrderID_B", "txtPinNumber_B" }.Select(box => client.Get<TextBox>(box).PasswordChar).ToArray()));
                Assert.Equal(0, client.Read(() => client.Get<ListView>("listView1").Columns[1].Width));

                client.Do(() => client.Get<CheckBox>("cbOrderID_B").Checked = false);
                Assert.Equal('\0', client.Read(() => client.Get<TextBox>("txtOrderID_B").PasswordChar));
                Assert.Equal(100, client.Read(() => client.Get<ListView>("listView1").Columns[1].Width));
            }
        }
    }
}
