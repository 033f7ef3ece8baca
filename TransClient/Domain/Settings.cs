/*
 * Groups the lists of tenants, file types, devices, time events and users.
 */
using System.Collections.Generic;

namespace TransClient.Domain
{
    public class Settings
    {
        /// <summary>
        /// Only Tenants and Users start as empty lists. FileTypes, Devices and TimeEvents stay null
        /// until assigned, so callers must check them before use.
        /// </summary>
        public Settings()
        {
            Tenants = new List<Tenant>();
            Users = new List<User>();
        }

        public List<Tenant> Tenants { get; set; }
        public List<FileType> FileTypes { get; set; }
        public List<Device> Devices { get; set; }
        public List<TimeEvent> TimeEvents { get; set; }
        public List<User> Users { get; set; }
    }
}
