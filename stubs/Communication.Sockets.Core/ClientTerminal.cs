// Stand-in for the Communication.Sockets.Core socket library, which no package registry serves:
// only the members the client calls, over real TCP.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Communication.Sockets.Core
{
    public delegate void TCPTerminal_ConnectDel(Socket socket);
    public delegate void TCPTerminal_DisconnectDel(Socket socket);
    public delegate void TCPTerminal_MessageRecivedDel(Socket socket, byte[] message);
}

namespace Communication.Sockets.Core.Client
{
    public class ClientTerminal
    {
        private Socket socket;
        private SynchronizationContext callerContext;

        public event TCPTerminal_ConnectDel Connected;
        public event TCPTerminal_DisconnectDel Disconncted;
        public event TCPTerminal_MessageRecivedDel MessageRecived;

        // Connects, then raises Connected; messages are later raised on this calling thread
        public void Connect(IPAddress address, int port)
        {
            Socket newSocket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            newSocket.Connect(address, port);
            socket = newSocket;
            callerContext = SynchronizationContext.Current;
            if (Connected != null) { Connected(newSocket); }
        }

        // Receives in the background, raising MessageRecived with each chunk, and Disconncted when the connection ends
        public void StartListen()
        {
            Socket listenSocket = socket;
            SynchronizationContext context = callerContext;
            Thread receiver = new Thread(() =>
            {
                byte[] buffer = new byte[65536];
                try
                {
                    int count;
                    while ((count = listenSocket.Receive(buffer)) > 0)
                    {
                        byte[] chunk = new byte[count];
                        Array.Copy(buffer, chunk, count);
                        if (context == null) { RaiseMessage(listenSocket, chunk); }
                        else { context.Post(state => RaiseMessage(listenSocket, chunk), null); }
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
                if (Disconncted != null) { Disconncted(listenSocket); }
            });
            receiver.IsBackground = true;
            receiver.Start();
        }

        private void RaiseMessage(Socket fromSocket, byte[] chunk)
        {
            if (MessageRecived != null) { MessageRecived(fromSocket, chunk); }
        }

        public void SendMessage(byte[] message)
        {
            if (socket == null || !socket.Connected) { throw new SocketException((int)SocketError.NotConnected); }
            socket.Send(message);
        }

        public void Close()
        {
            if (socket == null) { return; }
            socket.Close();
            socket = null;
        }
    }
}
