/*
 * Checks the window's start-up state with only a copied market file in a fresh home and no server:
 * the last log line, the three store products in file order, and five trading-hours rows.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectA.ClientHost.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLogsListsTheCachedMarketFileAndShowsEachTradingSessionWithItsClock()
        {
            ClientWindow.NewHome();
            File.Copy(ClientWindow.StandInMarketFile, GlobalVariable.marketInfoFilePath);

            using (ClientWindow client = new ClientWindow())
            {
                Assert.EndsWith("Application Initialized successfully.", client.Lines("listLog").Last());
                Assert.Equal(new[] { "Trend Follower Expert", "Volume Profile Indicator", "Session Highlighter Indicator" }, client.Read(() => client.StoreProducts()));

                // Only the first four of the five row headers are matched. Each must be a city
                // name, optional padding, ": ", then a date and a time separated by two spaces.
                string[] sessions = client.Read(() => client.Get<DataGridView>("dataGridView2").Rows.Cast<DataGridViewRow>().Select(row => (string)row.HeaderCell.Value).ToArray());
                Assert.Equal(5, sessions.Length);
                Assert.Collection(sessions.Take(4),
                    row => Assert.Matches(@"^Sydney\s*: \d{4}-\d\d-\d\d  \d\d:\d\d", row),
                    row => Assert.Matches(@"^Tokyo\s*: \d{4}-\d\d-\d\d  \d\d:\d\d", row),
                    row => Assert.Matches(@"^London\s*: \d{4}-\d\d-\d\d  \d\d:\d\d", row),
                    row => Assert.Matches(@"^New York\s*: \d{4}-\d\d-\d\d  \d\d:\d\d", row));
            }
        }

    }
}
