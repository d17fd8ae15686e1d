using System;
using System.Collections.Generic;

namespace ELVELIA {
    public class FtpDirEntry {
        /// <summary>
        /// IsDirectory is true only when the type character is "d", while EntryType keeps that
        /// character as it is.
        /// </summary>
        public bool IsDirectory;
        public string EntryType;
        public string AccessRights;
        public int LinkCount;
        public string Owner, Group;
        public long Length;
        /// <summary>
        /// Holds the date as rebuilt by GetFromString, with the day padded to two characters and
        /// the time or year to five.
        /// </summary>
        public string Date;
        public string Name;	//also known as path

        public FtpDirEntry( bool isDirectory, string entryType,
                                   string accessRights, int linkCount, string owner,
                                   string group, long length, string date, string name ) {
            IsDirectory = isDirectory;
            EntryType = entryType;
            AccessRights = accessRights;
            LinkCount = linkCount;
            Owner = owner;
            Group = group;
            Length = length;
            Date = date;
            Name = name;
        }

        /// <summary>
        /// Parses one long-format listing line that has at least nine space-separated fields, and
        /// gives null for shorter lines. A non-numeric link count or length makes int.Parse or
        /// long.Parse throw.
        /// </summary>
        public static FtpDirEntry GetFromString( string dirLine ) {
            string[] split = dirLine.Split( new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
            if ( split.Length < 9 )
                return null;

            bool isDir = split[0].StartsWith( "d" );
            string etype = split[0].Substring( 0, 1 );
            string rights = split[0].Substring( 1 );
            int linkCnt = int.Parse( split[1] );
            string owner = split[2];
            string grp = split[3];
            long length = long.Parse( split[4] );
            // Padding restores the column layout so the text can be found in the raw line. For
            // example, "Jan", "5" and "2019" become "Jan  5  2019".
            string dateStr = string.Format( "{0} {1} {2}", split[5], split[6].PadLeft( 2 ), split[7].PadLeft( 5 ) );
            // The name is taken from the raw line after the date and one space, not from split[8],
            // so names containing spaces stay whole. When the date is not found, the name is
            // empty.
            int startIndex = dirLine.IndexOf( dateStr );
            string path;
            if ( startIndex > 0 )
                path = dirLine.Substring( startIndex + dateStr.Length + 1 );
            else
                path = "";
            FtpDirEntry entry = new FtpDirEntry( isDir, etype, rights, linkCnt,
                                      owner, grp, length, dateStr,
                                      path );
            return entry;
        }
    }

    public class DeviceInfo {
        public string DeviceName = "";
        public long Size = 0;
        public List<PartitionInfo> Partitions = null;

        public DeviceInfo() {
            Partitions = new List<PartitionInfo>();
        }

        public DeviceInfo( string deviceName, long size )
            : this() {
            DeviceName = deviceName;
            Size = size;
        }
    }

    public class PartitionInfo {
        public string PartitionName = "";
        public long Size = 0;
        public string FileSystem = "";
        public string MountPoint = "";

        public PartitionInfo( string partitionName, long size ) {
            PartitionName = partitionName;
            Size = size;
        }
    }
}
