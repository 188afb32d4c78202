/*
 * Checks whether a TCP connection to a host and port can be opened within 500 ms; no data is sent.
 * The blocking connect-and-wait runs on a thread-pool thread through Task.Run, and the socket is
 * closed in the finally block.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Core.Utility.Services
{
    public class PingService : IPingService
    {
        public async Task<bool> PingServerAsync(string remoteAddress, int portNumber)
        {
            const int millisecondsTimeout = 500;

            // InterNetwork limits this socket to IPv4, so a host reachable only over IPv6 cannot
            // connect.
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
                         {
                             ReceiveTimeout = millisecondsTimeout,
                             SendTimeout = millisecondsTimeout
                         };

            bool status = false;
            await Task.Run(() =>
                           {
                               IAsyncResult result = socket.BeginConnect(remoteAddress, portNumber, null, null);
                               status = result.AsyncWaitHandle.WaitOne(millisecondsTimeout, true);
                               // On timeout the socket is closed early, so EndConnect then throws
                               // and status stays false.
                               if (!status)
                               {
                                   socket.Close();
                               }

                               try
                               {
                                   // A refused or failed connection surfaces here as
                                   // SocketException even when the wait finished in time, which
                                   // sets status back to false.
                                   socket.EndConnect(result);
                               }
                               catch (SocketException)
                               {
                                   status = false;
                               }
                               catch (ObjectDisposedException)
                               {
                                   status = false;
                               }
                               finally
                               {
                                   socket.Close();
                               }
                           });

            return status;
        }
    }
}
