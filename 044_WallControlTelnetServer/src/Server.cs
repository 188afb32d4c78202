using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NLog;
using WallControl.Telnet.Server.Commands;

namespace WallControl.Telnet.Server
{
    public enum Verbs
    {
        //http://www.kioskea.net/faq/2199-telnet-port-23
        ASCII_SPACE = 32,
        ASCII_DEL = 8,
        ASCII_REMOVE = 127,
        ASCII_LF = 10,
        ASCII_CR = 13,
        ASCII_BACKSPACE = 127,
        Telnet_TERMINALTYPE = 24,
        Telnet_ECHO = 1,
        Telnet_SUPP = 3,
        Telnet_NOOP = 0,
        Telnet_LINE = 34,
        Telnet_EC = 247,
        Telnet_EL = 248,
        TelNet_SB = 250,
        Telnet_WILL = 251,   /* Will. */
        Telnet_WONT = 252,   /* Wont. */
        Telnet_DO = 253,   /* Do. */
        Telnet_DONT = 254,   /* Dont. */
        Telnet_IAC = 255,   /* Interpret as command: */
        Telnet_TERMINALSPEED = 32,
        Telnet_FLOWCONTROL = 33,
        Telnet_ENVVAR = 36,
        Telnet_WINDOWSIZE = 31
    }
    public class Server
    {
        private const int DataSize = 1024;
        private static readonly ConcurrentDictionary<Socket, Client> ClientList = new ConcurrentDictionary<Socket, Client>();

        private static readonly ConcurrentDictionary<Socket, byte[]> Buffers = new ConcurrentDictionary<Socket, byte[]>();

        private static readonly string WcmdText = "wcmd";
        private static readonly string RgbxcmdText = "rgbxcmd";
        private static readonly string IpcamcmdText = "ipcamcmd";
        private static readonly string MediacmdText = "mediacmd";
        private static readonly string WebcmdText = "webcmd";
        private static readonly string ImgcmdText = "imgcmd";
        private static readonly string HelpText = "help";
        private static readonly string ExitText = "exit";
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        private static Socket serverSocket;
        private const string SpaceBackSpace = " \b";
            
        private static bool newClients = true;
        private static bool disconnected = false;
        private static bool isStopping;
        private static readonly string UnknownCommand = "Unknown Commmand";
        private const int Backspace = 8;
        private const int Delete = 127;

        public static IReadOnlyDictionary<string, WallControl.Telnet.Server.Commands.ITelnetCommand> CommandStore { get; private set; }

        public void Stop()
        {
            isStopping = true;
            CleanUp();
        }

        public void Start()
        {
            disconnected = false;
            CommandStore = new Dictionary<string, ITelnetCommand>
            {
                {WcmdText, new Wcmd("WCmd.exe")},
                {RgbxcmdText, new Wcmd($"{RgbxcmdText}.exe")},
                {IpcamcmdText, new Wcmd($"{IpcamcmdText}.exe")},
                {MediacmdText, new Wcmd($"{MediacmdText}.exe")},
                {WebcmdText, new Wcmd($"{WebcmdText}.exe")},
                {ImgcmdText, new Wcmd($"{ImgcmdText}.exe")},
                {HelpText, new Help()},
                {ExitText, new Exit()}
            };

            logger.Info("Starting Telnet Server...");
            //Initialize Server Socket
            serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            try
            {
                var ipEndPoint = new IPEndPoint(IPAddress.Any, 23);
                //Bind And Listen On The Given Address
                serverSocket.Bind(ipEndPoint);
                serverSocket.Listen(0);
                logger.Info("Bound to Socket");
            }
            catch (SocketException)
            {
                disconnected = true;
                logger.Error("Unable to connect to socket, socket may be in use.");
                CleanUp();
                return;
            }

            //Accept The Incoming Connection
            serverSocket.BeginAccept(AcceptConnection, serverSocket);
            logger.Info("Server socket listening to upcoming connections.");
        }

        private static void AcceptConnection(IAsyncResult result)
        {
            if (newClients == false)
            {
                return;
            }

            Socket clientSocket;
            try
            {
                clientSocket = ((Socket)result.AsyncState).EndAccept(result);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            var client = new Client((IPEndPoint)clientSocket.RemoteEndPoint, DateTime.Now, ClientState.NotLogged);
            //add the new client
            ClientList.TryAdd(clientSocket, client);

            client.ClientState = ClientState.Logging;

            // Queue Recieving of Data From The Connected Client 
            try
            {
                byte[] message = Encoding.ASCII.GetBytes(System.Environment.NewLine);
                clientSocket.BeginSend(message, 0, message.Length, 0, SendDataCallback, clientSocket);
                serverSocket.BeginAccept(AcceptConnection, serverSocket);
            }
            catch (ObjectDisposedException objectDisposedException)
            {
                disconnected = true;
                logger.Error(objectDisposedException);
                CloseConnection(clientSocket);
            }
            catch (SocketException socketException)
            {
                CloseConnection(clientSocket);

                if (isStopping)
                {
                    logger.Error(socketException, "SocketException while accepting a connect. Not re-trying as Telnet server is stopping.");
                    return;
                }

                logger.Error(socketException, "SocketException while accepting a connect. Re-trying in five seconds.");
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
                serverSocket.BeginAccept(AcceptConnection, serverSocket);
            }
        }

        private static byte[] BufferFor(Socket socket) => Buffers.GetOrAdd(socket, s => new byte[DataSize]);

        private static void CloseConnection(Socket clientSocket)
        {
            clientSocket.Close();
            Client client;
            ClientList.TryRemove(clientSocket, out client);
            Buffers.TryRemove(clientSocket, out _);
            logger.Info($"Client Disconnected {client?.RemoteEndPoint}");
        }

        private static void ReceiveData(IAsyncResult result)
        {
            var bytesRecieved = 0;
            if (disconnected)
            {
                return;
            }

            bool commnadTerminated = false;
            byte[] negotiate = new byte[3];
            var clientSocket = (Socket)result.AsyncState;
            ClientList.TryGetValue(clientSocket, out var client);
            var Data = BufferFor(clientSocket);

            try
            {
                if (clientSocket.Connected)
                {
                    try
                    {
                        bytesRecieved = clientSocket.EndReceive(result);
                        if (bytesRecieved == 0)
                        {
                            CloseConnection(clientSocket);
                            return;
                        }
                    }
                    catch (SocketException)
                    {
                        CloseConnection(clientSocket);
                        return;
                    }
                }


                Array.Clear(Data, bytesRecieved, Data.Length - bytesRecieved);
                commnadTerminated = ParseTelnetCommand(commnadTerminated, negotiate, clientSocket, client);

                if (commnadTerminated)
                {
                    if (client != null)
                    {
                        client.CommandIssued += GetDataAsString(Data, bytesRecieved);
                        var command = GetCommandStringAndClean(client);
                        if (GetCommandVerb(command).Key == ExitText)
                        {
                            CloseConnection(clientSocket);
                            return;
                        }

                        var commandResult = HandleCommand(clientSocket, command);
                        logger.Debug($"commandResult: {commandResult}");

                        var txData = GetDataAsByteArray(commandResult);
                        try
                        {
                            try
                            {
                                Send(clientSocket, txData);
                            }
                            catch (SocketException)
                            {
                                CloseConnection(clientSocket);
                            }
                        }
                        finally
                        {
                            client.CommandIssued = string.Empty;
                            Array.Clear(Data, 0, Data.Length);
                        }
                    }
                }
                else if (client != null)
                {
                    var dataChar = Data[0];

                    if (dataChar == Backspace) //Backspace
                    {
                        if (!string.IsNullOrEmpty(client.CommandIssued))
                        {
                            logger.Debug("Backspace last char");
                            client.CommandIssued = client.CommandIssued.Substring(0, client.CommandIssued.Length - 1);

                            var txData = GetDataAsByteArray(SpaceBackSpace);
                            Send(clientSocket, txData);
                        }
                        else
                        {
                            Receive(clientSocket);
                        }
                    }
                    else if (dataChar == Delete) //Delete
                    {
                        logger.Debug("Delete last char");
                        Receive(clientSocket);
                    }
                    else
                    {
                        client.CommandIssued += GetDataAsString(Data, bytesRecieved);
                        Receive(clientSocket);
                    }
                }
            }
            catch (Exception e)
            {
                CloseConnection(clientSocket);
                logger.Error(e);
            }
        }

        private static bool ParseTelnetCommand(bool commnadTerminated, byte[] negotiate, Socket clientSocket, Client client)
        {
            //http://www.ietf.org/rfc/rfc1091.txt?number=1091

            if (disconnected)
            {
                return false;
            }
            var Data = BufferFor(clientSocket);
            for (var i = 0; i < Data.Length; i++)
            {
                switch (Data[i])
                {
                    case (byte)Verbs.ASCII_CR:
                    case (byte)Verbs.ASCII_LF:
                        logger.Trace("CRLF detected");
                        commnadTerminated = true;
                        break;

                    case (byte)Verbs.Telnet_IAC:
                        //Setup our outbound array.  We will reuse it every time
                        negotiate[0] = (byte)Verbs.Telnet_IAC;
                        if (i + 2 >= Data.Length) break;
                        var verb = Data[i + 1];

                        switch (verb)
                        {
                            case (byte)Verbs.Telnet_SUPP:
                            case (byte)Verbs.Telnet_TERMINALTYPE:
                            case (byte)Verbs.Telnet_WINDOWSIZE:
                            case (byte)Verbs.Telnet_TERMINALSPEED:
                            case (byte)Verbs.Telnet_ENVVAR:
                            case (byte)Verbs.Telnet_WILL:
                            case (byte)Verbs.Telnet_WONT:
                            case (byte)Verbs.Telnet_DO:


                                if (logger.IsTraceEnabled)
                                {
                                    var verbParsed = Enum.Parse(typeof(Verbs), verb.ToString());
                                    logger.Trace($"verb: {verb} > {(Verbs)verbParsed}");
                                }

                  if (client == null) return false;

                                if (Data[i + 2] == 1)
                                {
                                    negotiate[1] = (byte)Verbs.Telnet_WILL;
                                }
                                else
                                {
                                    negotiate[1] = (byte)Verbs.Telnet_WONT;
                                }

                                negotiate[2] = Data[i + 2];
                                clientSocket.Send(negotiate);
                                break;
                        }

                        break;
                }
            }

            return commnadTerminated;
        }

        private static string HandleCommand(Socket clientSocket, string input)
        {
            ClientList.TryGetValue(clientSocket, out var client);
            if (string.IsNullOrWhiteSpace(input) || string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            var commandResult = $" ={input}{System.Environment.NewLine}";

            logger.Trace(commandResult);

            var commandVerb = GetCommandVerb(input);
            var key = commandVerb.Key.Replace("\u001b[15~", string.Empty);
            if (CommandStore.ContainsKey(key))
            {
                commandResult += CommandStore[key].Run(commandVerb.Value);
            }
            else
            {
                commandResult += UnknownCommand;
            }

            return commandResult;
        }

        private static KeyValuePair<string, string> GetCommandVerb(string input)
        {
            var parts = input.Split(' ');
            var command = parts[0];

            var arguments = parts.ToList();
            arguments.RemoveAt(0);

            var allArguments = string.Join(" ", arguments);
            logger.Trace(allArguments);
            return new KeyValuePair<string, string>(command.ToLower(), allArguments);
        }

        private static string GetCommandStringAndClean(Client client)
        {
            var command = client.CommandIssued;

            if (!string.IsNullOrEmpty(command) && command.Contains("wcmd"))
            {
                command = command.Substring(command.IndexOf("wcmd"));
            }
            while (command.EndsWith("\0") || command.EndsWith("\r") || command.EndsWith("\n"))
            {
                command = command.Remove(command.Length - 1);
            }
            logger.Debug($"Received Input:{command} Command:{command} (From: {client?.RemoteEndPoint.Address}:{client?.RemoteEndPoint.Port}");
            return command;
        }

        private static void Send(Socket client, byte[] data)
        {
            if (disconnected)
            {
                return;
            }
            try
            {
                if (logger.IsTraceEnabled)
                {
                    logger.Trace($"Sent RAW Byte Data follows - {data.Length} bytes, null values not represented");
                    for (var i = 0; i < data.Length; i++)
                    {
                        var dataChar = data[i];

                        if (dataChar > 0 && dataChar <= 255)
                        {
                            if (dataChar == (byte)Verbs.Telnet_WILL)
                            {
                                logger.Trace($"send: {dataChar} TELNET WILL");
                            }
                            else if (dataChar == (byte)Verbs.Telnet_WONT)
                            {
                                logger.Trace($"send: {dataChar} TELNET WONT");
                            }
                            else if (dataChar == (byte)Verbs.Telnet_DONT)
                            {
                                logger.Trace($"send: {dataChar} TELNET DONT");
                            }
                            else
                            {
                                logger.Trace($"data: {dataChar}, char: {Convert.ToChar(dataChar)}");
                            }
                        }
                    }
                }

                client?.BeginSend(data, 0, data.Length, SocketFlags.None, SendDataCallback, client);
            }
            catch (ObjectDisposedException)
            {

            }
            catch (SocketException socketEx)
            {
                logger.Error(socketEx);
            }
        }

        private static byte[] GetDataAsByteArray(string data)
        {
            return Encoding.ASCII.GetBytes(data);
        }

        private static string GetDataAsString(byte[] data, int bytesRecieved)
        {
            if (bytesRecieved == 0 || data == null)
            {
                return string.Empty;
            }
            if (logger.IsTraceEnabled)
            {
                logger.Trace($"Received - RAW Byte Data follows - {data.Length} bytes, null values not represented");
                for (var i = 0; i < data.Length; i++)
                {
                    var dataChar = data[i];

                    if (dataChar > 0 && dataChar <= 255)
                    {
                        logger.Trace($"data: {dataChar}, char: {Convert.ToChar(dataChar)}");
                    }
                }
            }
            return Encoding.ASCII.GetString(data, 0, bytesRecieved);
        }

        private static void SendDataCallback(IAsyncResult result)
        {
            if (disconnected)
            {
                return;
            }
            try
            {
                var socket = (Socket)result.AsyncState;
                socket?.EndSend(result);
                socket?.BeginReceive(BufferFor(socket), 0, DataSize, SocketFlags.None, ReceiveData, socket);
            }
            catch (ObjectDisposedException)
            {

            }
            catch (Exception unexpected)
            {
                logger.Error(unexpected);
                CloseConnection((Socket)result.AsyncState);
            }
        }

        private static void Receive(Socket client)
        {
            if (disconnected)
            {
                return;
            }

            try
            {
                client?.BeginReceive(BufferFor(client), 0, DataSize, SocketFlags.None, ReceiveData, client);
            }
            catch (ObjectDisposedException)
            {

            }
            catch (Exception unexpected)
            {
                logger.Error(unexpected);
                CloseConnection(client);
            }
        }

        private static void CleanUp()
        {
            foreach (var client in ClientList)
            {
                client.Key.Dispose();
            }
            ClientList.Clear();
            Buffers.Clear();
            serverSocket.Close();
            serverSocket.Dispose();
        }
    }
}
