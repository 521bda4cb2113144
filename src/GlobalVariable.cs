/*
 * Holds the client's shared static state: the paths of its CSV data files under the per-user local
 * application data folder, identifiers of this computer, the server address and port from the
 * application settings, licence expiry by time limit code, and the texts shown to the user.
 * SetClientFolder has to run before the path fields are read, and CheckCreateAppDataFolder before
 * anything is written there, because computing the paths does not create the folder. The server
 * settings are read once, when the class is first used. Every field is a public mutable static
 * that any code can reassign.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace ProjectA.ClientHost
{
    public static class GlobalVariable
    {
        #region Folders and files
        /// <summary>
        /// Each path starts empty until SetClientFolder sets the data folder and its files. Read
        /// before that, they are empty strings, which File.Exists treats as missing and the read
        /// and write calls reject with ArgumentException.
        /// </summary>
        public static string appDataFolderPath = "";
        public static string userOrderInfoPath1 = "";
        public static string userOrderInfoPath2 = "";
        public static string userInfoFilePath = "";
        public static string systemFilePath = "";
        public static string marketInfoFilePath = "";
        public static string productFilePath = "";
        public static string productTempFilePath = "";
        public static string productFolderPath = "";

        public static void SetClientFolder()
        {
            // Only builds strings and touches no disk. Every file sits directly in one folder
            // named after the program, under the local (not roaming) per-user folder.
            appDataFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProjectA.ClientHost");
            userOrderInfoPath1 = Path.Combine(appDataFolderPath, "UserOrderInfo1.csv");
            userOrderInfoPath2 = Path.Combine(appDataFolderPath, "UserOrderInfo2.csv");
            userInfoFilePath = Path.Combine(appDataFolderPath, "UserInfo.csv");
            systemFilePath = Path.Combine(appDataFolderPath, "System.csv");
            marketInfoFilePath = Path.Combine(appDataFolderPath, "MarketInfo.csv");
            productFilePath = Path.Combine(appDataFolderPath, "ProductVersion.csv");
            productTempFilePath = Path.Combine(appDataFolderPath, "ProductVersionTemp.csv");
        }

        /// <summary>
        /// Makes the folder, with any missing parent folders, only when it does not exist. An empty
        /// or invalid path makes CreateDirectory throw.
        /// </summary>
        public static void CheckProductFolder(string folderPath)
        {
            if (!Directory.Exists(folderPath)) { Directory.CreateDirectory(folderPath); }
        }

        /// <summary>
        /// Same steps as CheckProductFolder. With an empty path, as before SetClientFolder runs,
        /// CreateDirectory throws.
        /// </summary>
        public static void CheckCreateAppDataFolder(string folderPath)
        {
            if (!Directory.Exists(folderPath)) { Directory.CreateDirectory(folderPath); }
        }

        // Hands a folder or a web address to the desktop; elsewhere than Windows through xdg-open
        // (Mono's Process.Start of a folder or an address finds no handler here)
        public static void OpenFolderPath(string folderPath)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Under the .NET Framework a single-string Process.Start goes through the shell,
                // so a folder opens in Explorer and a web address in the default browser.
                Process.Start(folderPath);
            }
            else
            {
                // Backslashes become slashes, and quotes keep a path with spaces as one argument:
                // a\b c reaches xdg-open as "a/b c".
                Process.Start("xdg-open", "\"" + folderPath.Replace('\\', '/') + "\"");
            }
        }
        #endregion

        #region This computer
        public static string GetCONA()
        {
            return Environment.MachineName;
        }

        // The computer name stored first in the given file
        public static string GetCONA(string filePath)
        {
            // A missing file gives an empty string. Otherwise the result is the text before the
            // first comma: "PC1,abc" gives "PC1". A file with no comma gives its whole text, line
            // end included.
            if (!File.Exists(filePath)) { return ""; }
            return File.ReadAllText(filePath).Split(',')[0];
        }

        public static string GetFRNE()
        {
            // The roaming per-user application data folder, unlike the local one that
            // SetClientFolder builds on.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        public static string GetMADD()
        {
            // Takes the first interface that reports itself up, in the order the system lists
            // them, whatever its kind. If none is up, the result is an empty string.
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up);
            // PhysicalAddress.ToString gives bare hex digits with no separators, such as
            // 001A2B3C4D5E.
            return nic == null ? "" : nic.GetPhysicalAddress().ToString();
        }

        public static string GetCUID()
        {
            // Reads MachineGuid from the local machine's Cryptography key. A missing key or value
            // gives an empty string instead of throwing.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
            {
                object guid = key == null ? null : key.GetValue("MachineGuid");
                return guid == null ? "" : guid.ToString();
            }
        }
        #endregion

        #region Server and account
        /// <summary>
        /// Read once, when GlobalVariable is first used. A missing serverIPAddress setting leaves
        /// the field null.
        /// </summary>
        public static string serverIPAddress = ConfigurationManager.AppSettings["serverIPAddress"];
        /// <summary>
        /// A missing setting converts to 0. A non-numeric one throws FormatException during type
        /// initialization, and every later use of GlobalVariable then fails with
        /// TypeInitializationException.
        /// </summary>
        public static int serverPortNumber = Convert.ToInt32(ConfigurationManager.AppSettings["serverPortNumber"]);
        public static int giftedCoinsTotal = 0;

        // Expiry of a time limited licence: the code is the part after "-" in the product code
        public static DateTime GetTimeLimitByCode(string code, DateTime purchaseTime)
        {
            // Matching is exact and case-sensitive. "TL2W" gives the purchase time plus 14 days,
            // while "tl2w" or an unknown code falls to the default and expires at the purchase
            // time itself.
            switch (code)
            {
                case "TL1W": return purchaseTime.AddDays(7);
                case "TL10D": return purchaseTime.AddDays(10);
                case "TL2W": return purchaseTime.AddDays(14);
                case "TL1MN": return purchaseTime.AddDays(31);
                // No limit, and purchaseTime is ignored. The result is five days short of
                // DateTime.MaxValue, so adding up to five days to it stays in range, whereas
                // AddDays past MaxValue throws ArgumentOutOfRangeException.
                case "TLNONE": return DateTime.MaxValue.AddDays(-5);
                default: return purchaseTime;
            }
        }
        #endregion

        #region Messages
        public static string cmdNotLoggedOn = "Please log in first.";

        public static string m_TerminalClient_message1 = "The server time and this computer's time differ by more than 2 days. Please correct the clock and log in again.";
        public static string m_TerminalClient_message2 = "The server did not send its address.";
        public static string m_TerminalClient_message3 = "Log in failed: check your email, order ID and PIN number.";
        public static string m_TerminalClient_message4 = "Too many failed log ins: the log in fields are locked.";
        public static string m_TerminalClient_message5 = "Installation cancelled for ";
        public static string m_TerminalClient_message7 = "Product installed: ";
        public static string m_TerminalClient_message8 = "The installation could not be recorded on this computer.";
        public static string m_TerminalClient_message9 = "This licence is already installed on this computer.";
        public static string m_TerminalClient_message10 = "The server sent no product code or licence key.";
        public static string m_TerminalClient_message11 = "The server refused the installation.";
        public static string m_TerminalClient_message12 = "Free trial installed: ";
        public static string m_TerminalClient_message13 = "The free trial could not be recorded on this computer.";
        public static string m_TerminalClient_message14 = "This free trial is already installed on this computer.";
        public static string m_TerminalClient_message15 = "The server sent no product code or trial key.";
        public static string m_TerminalClient_message16 = "The server refused the free trial. Return code: ";
        public static string m_TerminalClient_message17 = "The product download could not be started.";
        public static string m_TerminalClient_message18 = "The server refused the download. Return code: ";

        public static string cmdConnect_B_message1 = "Enter your email and order ID (order ID 00000 for a free user).";
        public static string cmdConnect_B_message2 = "The email address is not valid.";
        public static string cmdConnect_B_message3 = "The order ID may hold digits only.";
        public static string cmdConnect_B_message4 = "The PIN number must be 5 digits.";

        public static string cmdActivate_B_message1 = "Select a product first.";
        public static string cmdActivate_B_message2 = "This product cannot be installed.";
        public static string cmdActivate_B_message3 = "This product has no free trial.";
        public static string cmdActivate_B_message4 = "No installation of this product is left.";
        public static string cmdActivate_B_message5 = "This product is free: use Download Product.";
        public static string cmdActivate_B_message6 = "The free trial of this product is already installed on this computer.";

        public static string cmdProductDownload_B_message1 = "Select a product first.";
        public static string cmdProductDownload_B_message2 = "This product cannot be downloaded.";
        public static string cmdProductDownload_B_message3 = "This product has no free trial to download.";
        public static string cmdProductDownload_B_message4 = "No download of this product is left.";
        public static string cmdProductDownload_B_message5 = "Install the product (free trial) before downloading it.";

        public static string cmdResetActivation_message1 = "Log in with your email and order ID to reset paid product installations.";

        public static string cmdConnect_S_message1 = "Enter your seller email and seller ID.";
        public static string cmdConnect_S_message2 = "The PIN number must be 5 digits.";

        public static string cmdRegisterProduct_S_message1 = "Fill in every product field.";
        public static string cmdRegisterProduct_S_message2 = "Version, activation count and trial period must be numbers.";
        public static string cmdRegisterProduct_S_message3 = "The activation count must be above 0.";
        /// <summary>
        /// The forbidden "-TL" has the shape of the time limit codes that GetTimeLimitByCode reads
        /// after the "-" of a product code, such as "-TL2W".
        /// </summary>
        public static string cmdRegisterProduct_S_message4 = "The SKU may not hold \"-TL\".";
        public static string cmdRegisterProduct_S_message5 = "The product file must be a .zip or .peb file.";
        public static string cmdRegisterProduct_S_message6 = "Fill in the package name, SKU and the SKUs of its products.";
        public static string cmdRegisterProduct_S_message7 = "A package holds 7 products at most.";
        #endregion
    }
}
