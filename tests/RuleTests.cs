/*
 * Feeds licence lists and market files into a window with no server, then checks which rows appear
 * and how they look. PaidRows reduces each paid row to its order ID, its column 10 text and the
 * name of its background colour. The cases cover licence status and time codes, comparison with
 * saved versions, store row filters and labels, and trading hours that wrap past midnight.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectA.ClientHost.Tests
{
    public class RuleTests
    {
        private static string[][] PaidRows(ClientWindow client)
        {
            return client.Read(() => client.Get<ListView>("listView1").Items.Cast<ListViewItem>()
                .Select(item => new[] { item.SubItems[1].Text, item.SubItems[10].Text, item.BackColor.Name }).ToArray());
        }

        [Fact]
        public void LicencesAreListedWhenCompletedAndWithinTheirTimeLimitAndRefusedOrdersAreRecorded()
        {
            ClientWindow.NewHome();
            using (ClientWindow client = new ClientWindow())
            {
                // Every licence travels in one message, separated by ';'. Orders 1 (TL2W, 3 days),
                // 5 (TL10D, 14 days), 6 (TL1MN, 35 days) and 7 (no code, 1000 days) must be
                // listed. Orders 2 (Refunded), 3 (TL2W, 20 days), 4 (TL1W, 13 days) and 8
                // (unparsable date) must not. Only the refunded order is recorded in the second
                // order file, with its order ID and code first.
                client.Receive(string.Join(";",
                    ProductTests.Licence("1", "Completed", 3, "PAIDEA-TL2W", "Two Weeks", "1.0"),
                    ProductTests.Licence("2", "Refunded", 3, "PAIDEA-TL2W", "Refunded", "1.0"),
                    ProductTests.Licence("3", "Completed", 20, "PAIDEA-TL2W", "Two Weeks Over", "1.0"),
                    ProductTests.Licence("4", "Completed", 13, "PAIDEA-TL1W", "One Week Over", "1.0"),
                    ProductTests.Licence("5", "Completed", 14, "PAIDEA-TL10D", "Ten Days In Grace", "1.0"),
                    ProductTests.Licence("6", "Completed", 35, "PAIDEA-TL1MN", "One Month In Grace", "1.0"),
                    ProductTests.Licence("7", "Completed", 1000, "PAIDIND", "No Limit", "1.0"),
                    "License,8,Completed,not a date,PAIDIND,,Bad Date,1,1,1.0,MT4 Expert,"));

                Assert.Equal(new[] { "1", "5", "6", "7" }, PaidRows(client).Select(row => row[0]).ToArray());
                Assert.Equal(new[] { "2,PAIDEA-TL2W" }, File.ReadAllLines(GlobalVariable.userOrderInfoPath2).Select(line => string.Join(",", line.Split(',').Take(2))).ToArray());
            }
        }

        [Fact]
        public void ALicenceTurnsRedWhenTheSavedVersionDiffers()
        {
            ClientWindow.NewHome();
            // Against a licence version of 2.0, NEWER saved at 1.0 shows "New Version Detected."
            // in red, and OLDER at 3.0 shows "Downgraded Version Detected." in red. SAME at 2.0
            // and UNSAVED, which has no saved line, both stay white with empty text.
            File.WriteAllText(GlobalVariable.productFilePath, "Newer,NEWER,1.0\nOlder,OLDER,3.0\nSame,SAME,2.0\n");
            using (ClientWindow client = new ClientWindow())
            {
                client.Receive(string.Join(";",
                    ProductTests.Licence("1", "Completed", 3, "NEWER", "Newer", "2.0"),
                    ProductTests.Licence("2", "Completed", 3, "OLDER", "Older", "2.0"),
                    ProductTests.Licence("3", "Completed", 3, "SAME", "Same", "2.0"),
                    ProductTests.Licence("4", "Completed", 3, "UNSAVED", "Unsaved", "2.0")));

                Assert.Equal(new[]
                {
                    new[] { "1", "New Version Detected.", "Red" },
                    new[] { "2", "Downgraded Version Detected.", "Red" },
                    new[] { "3", "", "White" },
                    new[] { "4", "", "White" },
                }, PaidRows(client));
            }
        }

        [Fact]
        public void MarketRowsAreSkippedLabelledAndMarkedInstalledByTheirRules()
        {
            ClientWindow.NewHome();
            // The activation record for WEEK-TL1W makes the Week row show True in column 4. Trial
            // values 7, 10 and 31 become "1 Week", "10 days" and "1 Month", 0 becomes "Not
            // Available", and a price of 0 makes the row Free with "Unlimited". The TL2W code,
            // FDW, ASOB and a non-numeric trial value are left out of the grid. Month is expected
            // first, ahead of file order.
            File.WriteAllText(GlobalVariable.userOrderInfoPath1, "00000,WEEK-TL1W,someone@example.com,Week,MT4 Expert\n");
            File.WriteAllText(GlobalVariable.marketInfoFilePath, File.ReadLines(ClientWindow.StandInMarketFile).First() + "\n"
                + "1,WEEK,Week,https://example.com/1,7,1.0,10,Expert,MT4 Expert,0,\n"
                + "2,TEN,Ten,https://example.com/2,10,1.0,10,Expert,MT4 Expert,0,\n"
                + "3,MONTH,Month,https://example.com/3,31,1.0,10,Expert,MT4 Expert,0,\n"
                + "4,NONE,None,https://example.com/4,0,1.0,10,Expert,MT4 Expert,0,\n"
                + "5,FREE,Free,https://example.com/5,14,1.0,0,Expert,MT4 Expert,0,\n"
                + "6,LIMITED-TL2W,Time Limited,https://example.com/6,14,1.0,10,Expert,MT4 Expert,0,\n"
                + "7,FDW,Skipped,https://example.com/7,14,1.0,10,Expert,MT4 Expert,0,\n"
                + "8,ASOB,Skipped SO,https://example.com/8,14,1.0,10,Expert,MT4 Expert,0,\n"
                + "9,BADTRIAL,Bad Trial,https://example.com/9,two,1.0,10,Expert,MT4 Expert,0,\n");
            using (ClientWindow client = new ClientWindow())
            {
                string[] rows = client.Read(() => client.Get<DataGridView>("dataGridView3").Rows.Cast<DataGridViewRow>()
                    .Select(row => row.Cells[1].Value + "|" + row.Cells[3].Value + "|" + row.Cells[4].Value + "|" + row.Cells[7].Value).ToArray());

                Assert.Equal(new[] { "Month|1 Month||Paid", "Week|1 Week|True|Paid", "Ten|10 days||Paid", "None|Not Available||Paid", "Free|Unlimited||Free" }, rows);
            }
        }

        [Fact]
        public void TradingHoursWrapAroundTheDay()
        {
            ClientWindow.NewHome();
            using (ClientWindow client = new ClientWindow())
            {
                // The 96 columns are quarter hours, so 8 to 10 colours columns 32 to 39.
                // Offsetting each session by local minus HoursAhead moves it by HoursAhead hours:
                // 20 to 23 with 2 becomes 22 to 01, which colours columns 88 to 95 and 0 to 3.
                // Likewise 1 to 3 with -2 gives 92 to 95 and 0 to 3.
                int local = client.Read(() => client.Get<int>("timeOffsetInHour"));
                var cases = new[]
                {
                    new { Start = 8, End = 10, HoursAhead = 0, Columns = Enumerable.Range(32, 8) },
                    new { Start = 20, End = 23, HoursAhead = 2, Columns = Enumerable.Range(88, 8).Concat(Enumerable.Range(0, 4)) },
                    new { Start = 22, End = 23, HoursAhead = 3, Columns = Enumerable.Range(4, 4) },
                    new { Start = 1, End = 3, HoursAhead = -2, Columns = Enumerable.Range(92, 4).Concat(Enumerable.Range(0, 4)) },
                    new { Start = 0, End = 1, HoursAhead = -3, Columns = Enumerable.Range(84, 4) },
                };
                foreach (var session in cases)
                {
                    int[] coloured = client.Read(() =>
                    {
                        DataGridView hours = client.Get<DataGridView>("dataGridView2");
                        client.Form.AddTradingHours("Session", Color.Red, session.Start, 0, session.End, 0, local - session.HoursAhead);
                        // Each call adds a row, and the second-last row is read as the session
                        // just added.
                        DataGridViewRow row = hours.Rows[hours.Rows.Count - 2];
                        return Enumerable.Range(0, 96).Where(column => row.Cells[column].Style.BackColor == Color.Red).ToArray();
                    });
                    Assert.Equal(session.Columns.OrderBy(column => column), coloured);
                }
            }
        }
    }
}
