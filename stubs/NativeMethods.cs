// Stand-in for the maker's native vmProduct.dll, which keeps this computer's activation records.
// Only the members the client calls; the records are CSV lines in GlobalVariable.userOrderInfoPath1
// (activations: licence key, product code, email, product name, install note) and
// GlobalVariable.userOrderInfoPath2 (refused orders: order ID, product code, email, product name, SKU postfix).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ProjectA.ClientHost
{
    internal static class NativeMethods
    {
        public static double vmGetVersionNumber_()
        {
            return 1.0;
        }

        // 0: no data folder under the given folder, 2: found (this stand-in keeps nothing that could mismatch)
        public static int vmCheckAppDataFolder_(string localAppDataFolder)
        {
            return Directory.Exists(Path.Combine(localAppDataFolder, Path.GetFileName(GlobalVariable.appDataFolderPath))) ? 2 : 0;
        }

        public static int vmGetActivationFile1_()
        {
            return CountRecords(GlobalVariable.userOrderInfoPath1);
        }

        public static int vmGetActivationFile2_()
        {
            return CountRecords(GlobalVariable.userOrderInfoPath2);
        }

        // A device ID for a computer with no machine GUID: derived from the computer name
        public static string GetDIID()
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).ToString();
            }
        }

        public static bool vmIsLicenseExisting_(string productCode, string licenseKey)
        {
            return File.Exists(GlobalVariable.userOrderInfoPath1) && File.ReadAllLines(GlobalVariable.userOrderInfoPath1)
                .Select(line => line.Split(','))
                .Any(fields => fields.Length >= 2 && fields[0] == licenseKey && fields[1] == productCode);
        }

        public static int vmRecordNewActivation_(string licenseKey, string email, string productCode, string productName, string installNote)
        {
            return AppendRecord(GlobalVariable.userOrderInfoPath1, licenseKey, productCode, email, productName, installNote);
        }

        public static int vmRecordBadOrderID_(string orderID, string email, string productCode, string productName, string skuPostfix)
        {
            return AppendRecord(GlobalVariable.userOrderInfoPath2, orderID, productCode, email, productName, skuPostfix);
        }

        public static void vmRemoveProductUserInfo_()
        {
            File.Delete(GlobalVariable.userOrderInfoPath1);
            File.Delete(GlobalVariable.userOrderInfoPath2);
        }

        private static int CountRecords(string filePath)
        {
            return File.Exists(filePath) ? File.ReadAllLines(filePath).Count(line => line.Trim() != "") : 0;
        }

        private static int AppendRecord(string filePath, params string[] fields)
        {
            File.AppendAllText(filePath, string.Join(",", fields) + Environment.NewLine);
            return 1;
        }
    }
}
