/*
 * Finds the local IPv4 address the machine would use to reach EnderecoReferenciaIP by connecting a
 * UDP socket, which sends no packet, and reading its local endpoint.
 */
using System.Net;
using System.Net.Sockets;

namespace ImprimeRomaneio.Modulo
{
    public class ConectaSocketModulo
    {

        public static string ObterIP()
        {
            string ip = string.Empty;
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, 0))
            {
                socket.Connect(Properties.Settings.Default.EnderecoReferenciaIP, 65530);
                ip = (socket.LocalEndPoint as IPEndPoint).Address.ToString();
            }

            return ip;
        }
    }
}
