// Stand-in for the store's sign-in, licence and download server, which can't be had here.
// TCP on App.config's address and port, answering in the formats FrmClient parses, and an HTTP
// file service on the next port for the files under its folder (the market list and product zips).
// Billing answers unpaid: no licence lines are sent unless a test's own call adds them to LicenceLines.
// A licence server stand-in always refuses: Activate, UserTrial and CancelAct are refused.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StoreServer
{
    public class Server : IDisposable
    {
        private const string MarketFileName = "market.csv";
        public readonly List<string> LicenceLines = new List<string>();

        private readonly string filesFolder;
        private readonly IPAddress address;
        private readonly int tcpPort;
        public readonly string HttpAddress;
        private readonly TcpListener tcpListener;
        private readonly HttpListener httpListener = new HttpListener();

        public Server(string filesFolder, IPAddress address, int tcpPort, int httpPort)
        {
            this.filesFolder = filesFolder;
            this.address = address;
            this.tcpPort = tcpPort;
            HttpAddress = "http://" + address + ":" + httpPort + "/";
            tcpListener = new TcpListener(address, tcpPort);
            httpListener.Prefixes.Add(HttpAddress);
        }

        public void Start()
        {
            tcpListener.Start();
            httpListener.Start();
            RunInBackground(AcceptClients);
            RunInBackground(ServeFiles);
        }

        public void Dispose()
        {
            tcpListener.Stop();
            httpListener.Close();
        }

        private static void RunInBackground(ThreadStart work)
        {
            Thread thread = new Thread(() => { try { work(); } catch (Exception) { } });
            thread.IsBackground = true;
            thread.Start();
        }

        private void AcceptClients()
        {
            while (true)
            {
                Socket client = tcpListener.AcceptSocket();
                RunInBackground(() => ServeClient(client));
            }
        }

        private void ServeClient(Socket client)
        {
            using (client)
            {
                byte[] buffer = new byte[65536];
                int count;
                while ((count = client.Receive(buffer)) > 0)
                {
                    string text = Encoding.ASCII.GetString(buffer, 0, count);
                    foreach (string request in text.Split(new[] { ",End" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string reply = Reply(request.Trim().Split(','));
                        Console.WriteLine("<- " + request.Trim());
                        if (reply == null) { continue; }
                        Console.WriteLine("-> " + reply);
                        client.Send(Encoding.UTF8.GetBytes(reply));
                    }
                }
            }
        }

        // The replies to one request go in one chunk, separated by ';' as the client splits licence lines
        private string Reply(string[] request)
        {
            switch (request[0])
            {
                case "LogonBuyer":
                    List<string> replies = new List<string>();
                    replies.Add("ServerInfo," + DateTime.Now.Ticks + "," + address + "," + tcpPort + ",0,,," + HttpAddress + "," + MarketFileName + ",End");
                    lock (LicenceLines) { replies.AddRange(LicenceLines); }
                    replies.Add("LogonBuyer,Success,End");
                    return string.Join(";", replies);
                case "Activate":
                    return "Activation,Fail,ACF,End";
                case "UserTrial":
                    return "UserTrial,Fail,UTF,End";
                case "CancelAct":
                    return "CancelAct,Fail,CAF,End";
                case "Download":
                    return ReplyDownload(request.Length > 6 ? request[6].Trim() : "");
                default:
                    return null;
            }
        }

        // Download,email,mac,computer,orderID,name,SKU: a free product in the market list whose zip is here
        private string ReplyDownload(string sku)
        {
            string[] product = File.ReadAllLines(Path.Combine(filesFolder, MarketFileName)).Skip(1)
                .Select(line => line.Split(','))
                .FirstOrDefault(fields => fields.Length > 6 && fields[1] == sku && fields[6] == "0");
            string fileName = sku + ".zip";
            if (product == null || !File.Exists(Path.Combine(filesFolder, fileName)))
            {
                return "Download,Fail,DLF,End";
            }
            return "Download,Success," + DateTime.Now.Ticks + "," + HttpAddress + fileName + "," + fileName + "," + sku + "," + product[2] + ",End";
        }

        private void ServeFiles()
        {
            while (true)
            {
                HttpListenerContext context = httpListener.GetContext();
                string filePath = Path.Combine(filesFolder, Path.GetFileName(context.Request.Url.AbsolutePath));
                using (HttpListenerResponse response = context.Response)
                {
                    if (!File.Exists(filePath))
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    byte[] content = File.ReadAllBytes(filePath);
                    response.ContentLength64 = content.Length;
                    response.OutputStream.Write(content, 0, content.Length);
                }
            }
        }

        public static void Main()
        {
            IPAddress address = IPAddress.Parse(ConfigurationManager.AppSettings["serverIPAddress"]);
            int port = Convert.ToInt32(ConfigurationManager.AppSettings["serverPortNumber"]);
            Server server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files"), address, port, port + 1);
            server.Start();
            Console.WriteLine("Store server stand-in: TCP on " + address + ":" + port + ", files on " + server.HttpAddress);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
