/*
 * Drives the client window end to end for log in, log off, market refresh, local input checks and
 * a server-info message whose clock is too far off. Each test calls ClientWindow.NewHome first, so
 * the tests begin from a fresh home. Tests that need the store server start it before the window,
 * in nested using blocks, so the window is disposed before the server. Assertions read controls
 * through client.Read and Get, enabled state by control name, log and message lists through Lines,
 * and message boxes through CloseMessageBox.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ProjectA.ClientHost.Tests
{
    public class LogInTests
    {
        [Fact]
        public void FreeUserLogsInAndSeesTheServersStoreAndMessages()
        {
            // A fresh home is expected to give an empty store list and a disabled market download
            // until someone logs in.
            ClientWindow.NewHome();
            using (StoreServer.Server server = ClientWindow.StartServer())
            using (ClientWindow client = new ClientWindow())
            {
                Assert.Empty(client.Read(() => client.StoreProducts()));
                Assert.False(client.Enabled("cmdDownloadMarket"));

                // An empty email and pin with order ID 00000 is the free-user log in named by the
                // test. Afterwards connect must be off, close and download on, exactly one message
                // listed and no message box left open.
                client.LogIn("", "00000", "");

                Assert.False(client.Enabled("cmdConnect_B"));
                Assert.True(client.Enabled("cmdClose_B"));
                Assert.True(client.Enabled("cmdDownloadMarket"));
                Assert.Single(client.Lines("listMessages"));
                Assert.False(client.MessageBoxOpen());
            }
        }

        [Fact]
        public void PaidUserLogsInAndFindsTheEntriesAgainAtTheNextStart()
        {
            ClientWindow.NewHome();
            using (StoreServer.Server server = ClientWindow.StartServer())
            {
                using (ClientWindow client = new ClientWindow())
                {
                    client.LogIn("buyer@example.com", "12345", "54321");
                    Assert.True(client.Enabled("cmdClose_B"));
                }
                // A second window over the same home must show the email and order ID from the
                // first log in, so these must have been saved to disk; the pin is not checked.
                using (ClientWindow client = new ClientWindow())
                {
                    Assert.Equal("buyer@example.com", client.Read(() => client.Get<System.Windows.Forms.TextBox>("txtEmail_B").Text));
                    Assert.Equal("12345", client.Read(() => client.Get<System.Windows.Forms.TextBox>("txtOrderID_B").Text));
                }
            }
        }

        [Fact]
        public void LogOffClosesTheConnectionAndEnablesLogIn()
        {
            ClientWindow.NewHome();
            using (StoreServer.Server server = ClientWindow.StartServer())
            using (ClientWindow client = new ClientWindow())
            {
                client.LogIn("", "00000", "");
                client.Click("cmdClose_B");

                // Log off completes later, so the test polls until the last log line reports the
                // disconnect and only then checks that connect and close have swapped their
                // enabled state.
                client.WaitFor(() => client.Get<System.Windows.Forms.ListBox>("listLog").Items.Cast<object>().Last().ToString().EndsWith("Server has been disconnected!"), "the connection to close");
                Assert.True(client.Enabled("cmdConnect_B"));
                Assert.False(client.Enabled("cmdClose_B"));
            }
        }

        [Fact]
        public void RefreshDownloadsTheMarketListAgain()
        {
            ClientWindow.NewHome();
            using (StoreServer.Server server = ClientWindow.StartServer())
            using (ClientWindow client = new ClientWindow())
            {
                client.LogIn("", "00000", "");
                // The market file is deleted after log in, so only the refresh can bring it back.
                // The wait counts two "(Download: True)" log lines, one from log in and one from
                // the refresh, and the rebuilt store must list three products.
                File.Delete(GlobalVariable.marketInfoFilePath);

                client.Click("cmdDownloadMarket");

                client.WaitFor(() => client.Get<System.Windows.Forms.ListBox>("listLog").Items.Cast<object>().Count(line => line.ToString().EndsWith("(Download: True)")) == 2, "the second download");
                Assert.True(File.Exists(GlobalVariable.marketInfoFilePath));
                Assert.Equal(3, client.Read(() => client.StoreProducts()).Length);
            }
        }

        [Fact]
        public void EachLogInCheckShowsItsOwnMessageAndConnectsNothing()
        {
            // No server is started, so every case must be rejected inside the client. Each case
            // breaks one field: an empty email, an email without '@', an order ID with a letter,
            // and a four-digit pin. The final check requires that no log line ends in "Application
            // started.".
            ClientWindow.NewHome();
            using (ClientWindow client = new ClientWindow())
            {
                var cases = new[]
                {
                    new { Email = "", OrderID = "12345", Pin = "54321", Message = GlobalVariable.cmdConnect_B_message1 },
                    new { Email = "buyer.example.com", OrderID = "12345", Pin = "54321", Message = GlobalVariable.cmdConnect_B_message2 },
                    new { Email = "buyer@example.com", OrderID = "12A45", Pin = "54321", Message = GlobalVariable.cmdConnect_B_message3 },
                    new { Email = "buyer@example.com", OrderID = "12345", Pin = "5432", Message = GlobalVariable.cmdConnect_B_message4 },
                };
                foreach (var check in cases)
                {
                    client.Type("txtEmail_B", check.Email);
                    client.Type("txtOrderID_B", check.OrderID);
                    client.Type("txtPinNumber_B", check.Pin);
                    client.Click("cmdConnect_B");
                    Assert.Equal(check.Message, client.CloseMessageBox());
                }
                Assert.DoesNotContain(client.Lines("listLog"), line => line.EndsWith("Application started."));
            }
        }

        [Fact]
        public void ServerInfoWithAClockMoreThanTwoDaysOffIsRefusedAndDropsTheMarketList()
        {
            ClientWindow.NewHome();
            using (ClientWindow client = new ClientWindow())
            {
                // Receive feeds a raw server message straight into the client. Its timestamp is
                // three days old, past the two-day limit in the test name, so the client must show
                // the clock message, keep download disabled and write no market file.
                client.Receive("ServerInfo," + DateTime.Now.AddDays(-3).Ticks + ",127.0.0.1,15100,0,,,http://127.0.0.1:15101/,market.csv,End");

                Assert.Equal(GlobalVariable.m_TerminalClient_message1, client.CloseMessageBox());
                Assert.False(client.Enabled("cmdDownloadMarket"));
                Assert.False(File.Exists(GlobalVariable.marketInfoFilePath));
            }
        }
    }
}
