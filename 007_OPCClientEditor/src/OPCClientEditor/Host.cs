/*
 * Plain data holder pairing a host name with user, password and domain strings.
 */
using System.Windows.Forms; 

namespace OPCClientEditor
{
    public class Host
    {
        public string HostName;
        public string UserName;
        public string Password;
        public string Domain;

        public Host()
        {
        }
        public Host(string hostName)
        {
            HostName = hostName;
        }
    }
}
