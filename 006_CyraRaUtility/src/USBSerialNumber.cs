using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows;

namespace CyraRa.Utility
{
    public class USBSerialNumber
    {
        string m_driveID;
        string m_serialNumber;

        /// <summary>
        /// Accepts input such as "e:\" or "E", and returns string.Empty if no disk matches.
        /// </summary>
        public string GetSerialNumberFromDriveLetter(string driveLetter)
        {

            // Strips ":\" and upper-cases the letter, so "e:\" becomes "E" before the colon is
            // added back below.
            m_driveID = driveLetter.Replace(@":\", "").ToUpper();// DriveName Like "C"

            // Any ID containing "D" is left without a colon, so for that letter the comparison
            // with the WMI form "X:" cannot succeed.
            if (!m_driveID.Contains("D"))
            {
                m_driveID = m_driveID + ":"; //Add ":" to the DriveName
            }
            // The result lands in m_serialNumber; a value from an earlier call stays there if this
            // search finds nothing.
            GetSerialNumber();
            return m_serialNumber;
        }

        void GetSerialNumber()
        {
            string[] ModWin32DiskPartition;
            string DriveLetter;
            // View the Logical Disk Partition WMI Class
            ManagementObjectSearcher searchModLogiDisk = new ManagementObjectSearcher("select * from Win32_LogicalDiskToPartition");

            foreach (ManagementObject modLogiDisk in searchModLogiDisk.Get())
            {
                ModWin32DiskPartition = null;
                // Dependent and Antecedent are WMI object paths; the quoted key value is extracted
                // from each.
                DriveLetter = RemoveQuotes(modLogiDisk["Dependent"].ToString());
                ModWin32DiskPartition = RemoveQuotes(modLogiDisk["Antecedent"].ToString()).Split(','); // In this array you will find information like Vol. number and Disk ID
                // Removes a six-character prefix from the first comma-separated part of the
                // partition ID and keeps the remainder as the number. For example, "Disk #1"
                // becomes "1".
                string VolumeNo = ModWin32DiskPartition[0].Remove(0, 6).Trim();
                if (DriveLetter == m_driveID) //Condition for your Hard Disk Drive. If its true than View the Modified Win32 Disk 
                {
                    // View the Modified Win32 Disk Drive WMI Class
                    ManagementObjectSearcher srchPhyDisk = new ManagementObjectSearcher("select * from Win32_DiskDrive");

                    foreach (ManagementObject phyDisk in srchPhyDisk.Get())
                    {
                        // if the Device Id Containes Your Volume No, This mean this is your serial no 
                        //like Device Id = "\\.\PHYSICALDRIVE0" Vol No=0

                        if (phyDisk["DeviceID"].ToString() == @"\\.\PHYSICALDRIVE" + VolumeNo & phyDisk["SerialNumber"].ToString() == "PLACEHOLDER")
                        {
                            // If several disks match, the last one found wins.
                            m_serialNumber = HD_SerialNumber(phyDisk["PNPDeviceID"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the last backslash-separated segment of the PNP device ID and returns the part
        /// before the first '&amp;'.
        /// </summary>
        private string HD_SerialNumber(string s)
        {
            string input = s;
            string[] split1 = input.Split(new Char[] { '\\' });
            int lastIndex = split1.Length - 1;
            string[] split = split1[lastIndex].Split(new Char[] { '&' });
            string SerialNumber = split[0];

            return SerialNumber;
        }

        /// This Function Removed Quotes from String And Return Pure String,
        /// <returns> Pure String </returns>
        /// <param name="A">Quote Containing String</param> 

        private string RemoveQuotes(string A)//DriveLetter
        { // Remove Quotes From DriveLetter
            // Returns the text between the first two double quotes; input without two quotes
            // throws from Substring.
            string B, RQ = "";
            int q, s;

            q = A.IndexOf('"');
            s = A.IndexOf('"', q + 1);
            RQ = A.Substring(q + 1, s - q - 1);

            B = RQ;
            return B;
        }

        public USBSerialNumber()
        {
            m_serialNumber = string.Empty;
            m_driveID = string.Empty;
        }
    }
}
