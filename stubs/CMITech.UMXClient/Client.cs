// Stand-in for the CMITech UMX iris-terminal client SDK (CMITech.UMXClient, not served by any
// registry). The client talks HTTP to the terminal at its address, on the port of the AppSettings
// key "UMXDevicePort" (8091 when unset); stubs/devices/device_server.py is such a terminal on
// loopback. Only the members the sync page calls are here.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using CMITech.UMXClient.Entities;

namespace CMITech.UMXClient
{
    public class DeviceNotFoundException : Exception
    {
        public DeviceNotFoundException(string message, Exception inner) : base(message, inner) { }
    }

    public class InvalidSerialNumberException : Exception
    {
        public InvalidSerialNumberException(string message) : base(message) { }
    }

    public class Client
    {
        readonly string baseUrl;
        bool connected;

        public Client(string deviceUrl, string uuid, bool asAdmin)
        {
            string port = ConfigurationManager.AppSettings["UMXDevicePort"] ?? "8091";
            baseUrl = "http://" + deviceUrl + ":" + port + "/";
        }

        /// <summary>Connects when the terminal answers; a terminal that does not answer throws DeviceNotFoundException.</summary>
        public bool Connect(bool keepAlive, bool reconnect, bool steal)
        {
            connected = Get("status") == "ready";
            return connected;
        }

        /// <summary>Takes the terminal over from another client.</summary>
        public bool StealConnect() => Connect(true, true, true);

        public bool IsConnected() => connected;

        /// <summary>The users enrolled on the terminal.</summary>
        public List<UserInfo> GetAllUserInfo()
        {
            var list = new List<UserInfo>();
            foreach (string line in Lines("users"))
                list.Add(new UserInfo { UUID = line.Split('\t')[0] });
            return list;
        }

        /// <summary>The subject (person) of a user, or null when the terminal has none.</summary>
        public Subject GetSubject(string uuid)
        {
            foreach (string line in Lines("subjects/" + Uri.EscapeDataString(uuid)))
            {
                string[] f = line.Split('\t');
                return new Subject { FirstName = f[0], LastName = f[1], SubjectUID = f[2] };
            }
            return null;
        }

        IEnumerable<string> Lines(string path)
        {
            foreach (string line in Get(path).Split('\n'))
                if (line.Length > 0) yield return line;
        }

        string Get(string path)
        {
            try
            {
                var request = WebRequest.Create(baseUrl + path);
                request.Timeout = 5000;
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse r && r.StatusCode == HttpStatusCode.NotFound)
            {
                return "";
            }
            catch (WebException ex)
            {
                throw new DeviceNotFoundException("Device not found: " + baseUrl, ex);
            }
        }
    }
}

namespace CMITech.UMXClient.Entities
{
    public class UserInfo
    {
        public string UUID { get; set; }
    }

    public class Subject
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string SubjectUID { get; set; }
    }
}
