/*
 * Picks a random free TCP port by probing the loopback interface, and classifies ports against its
 * own range and the ephemeral threshold. Random.Next excludes its upper bound, so candidates run
 * from 30000 to 39999, which matches IsPortInRange.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Core.Utility.Interfaces;

namespace Core.Utility.Services
{
    public class NetworkPortService : INetworkPortService
    {
        #region Constants

        private const ushort MaxPort = 40000;
        private const ushort MinPort = 30000;

        #endregion

        #region Fields

        private readonly Random rand = new Random();

        #endregion

        #region Public Methods

        /// <summary>
        /// Loops with no attempt limit until a probe succeeds. A result of 0 means "not found yet",
        /// which works because 0 lies outside the candidate range.
        /// </summary>
        public ushort GetRandomFreePortNumber()
        {
            ushort result = 0;

            //Loops over ports until it finds a free port ( network port)
            while (result == 0)
            {
                var port = Convert.ToUInt16(value: rand.Next(minValue: MinPort, maxValue: MaxPort));
                if (!PortInUse(port: port))
                {
                    result = port;
                }
            }

            return result;
        }

        public bool IsPortInRange(ushort port)
        {
            return port >= MinPort && port < MaxPort;
        }

        public bool IsPortEphemeral(ushort port)
        {
            // 49152 is where the IANA dynamic/private port range (49152 to 65535) begins.
            return port >= 49152;
        }

        /// <summary>
        /// Checks network port to see if port is in use
        /// </summary>
        /// <param name="port">The port.</param>
        /// <returns></returns>
        public bool PortInUse(ushort port)
        {
            // Starting an exclusive listener and stopping it at once tests whether the port can be
            // bound. Any exception, not only address-in-use, counts as the port being in use.
            try
            {
                var listener = new TcpListener(localaddr: IPAddress.Loopback, port: port)
                               {
                                   ExclusiveAddressUse = true
                               };
                listener.Start();
                listener.Stop();

                return false;
            }
            catch
            {
            }

            return true;
        }

        #endregion
    }
}
