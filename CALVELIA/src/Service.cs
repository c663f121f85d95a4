/*
 * Static helpers shared by all forecast lookups: they check which forecast files exist, turn
 * required file times into file names and read single bytes from files kept open between calls.
 * The state is process-wide. grbDirectory and gribfiles must be set before any read, and opened
 * streams stay in gribfiles until CloseFS closes and removes them. GetFileNames only ever sets
 * CalculationImpossible to true.
 */
using CALVELIA.DMIFILES;
using CALVELIA.GRIDSYSTEM;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.IO;

namespace CALVELIA
{
    public class Service
    {
        /// <summary>
        /// Full paths found to exist. Only positive results are cached, so a missing file is
        /// checked again on every call.
        /// </summary>
        private static List<string> _ExistingFiles = new List<string>();
        private static List<int> _StandardFLList = new List<int>();
        private static Dictionary<int, byte> _ByteCache = new Dictionary<int, byte>();
        /// <summary>
        /// Open streams keyed by bare file name; the dictionary itself must be assigned from
        /// outside before ReadByteFromFile or CloseFS is called.
        /// </summary>
        private static Dictionary<string, FileStream> _gribfiles;
        /// <summary>
        /// Prepended to file names with no separator added, so it needs its own trailing separator.
        /// </summary>
        private static string _grbDirectory;
        private static bool _calculationImpossible;

        public static Dictionary<string, FileStream> gribfiles
        {
            get
            {
                return _gribfiles;
            }
            set
            {
                _gribfiles = value;
            }
        }

        public static string grbDirectory
        {
            get
            {
                return _grbDirectory;
            }
            set
            {
                _grbDirectory = value;
            }
        }

        public static bool CalculationImpossible
        {
            get
            {
                return _calculationImpossible;
            }
            set
            {
                _calculationImpossible = value;
            }
        }

        public static List<int> StandardFLList
        {
            get
            {
                // Filled on first access from the FL enum (every member but the last) and reused
                // afterwards.
                if (Service._StandardFLList.Count == 0)
                {
                    int lastIndex = checked(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).Length - 2);
                    for (int index = 0; index <= lastIndex; index = checked(index + 1))
                        Service._StandardFLList.Add(Conversions.ToInteger(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).GetValue(index).ToString().Substring(3, 3)));
                }
                return Service._StandardFLList;
            }
        }

        public static bool DmiFileExists(DateTime requiredFileTime)
        {
            string dmiFileName = grbDirectory + GrbwDate.GetDmiFileName(requiredFileTime);
            if (Service._ExistingFiles.Contains(dmiFileName))
                return true;
            if (System.IO.File.Exists(dmiFileName))
            {
                Service._ExistingFiles.Add(dmiFileName);
                return true;
            }
            else
                return false;
        }

        public static List<string> GetFileNames(List<DateTime> requiredFileTimes)
        {
            List<string> stringList = new List<string>();
            // One time needs one existing file, and two times need both files to exist. Any other
            // count returns an empty list without touching the flag, and a missing file also
            // returns an empty list but sets CalculationImpossible.
            switch (requiredFileTimes.Count)
            {
                case 1:
                    if (Service.DmiFileExists(requiredFileTimes[0]))
                    {
                        stringList.Add(GrbwDate.GetDmiFileName(requiredFileTimes[0]));
                        break;
                    }
                    else
                    {
                        Service._calculationImpossible = true;
                        break;
                    }
                case 2:
                    if (Service.DmiFileExists(requiredFileTimes[0]) && Service.DmiFileExists(requiredFileTimes[1]))
                    {
                        stringList.Add(GrbwDate.GetDmiFileName(requiredFileTimes[0]));
                        stringList.Add(GrbwDate.GetDmiFileName(requiredFileTimes[1]));
                        break;
                    }
                    else
                    {
                        Service._calculationImpossible = true;
                        break;
                    }
            }
            return stringList;
        }

        public static byte ReadByteFromFile(long RecordNumber, string FileName)
        {
            try
            {

                // The first read of a file opens it for shared reading and keeps the stream; later
                // reads reuse it.
                if (!gribfiles.ContainsKey(FileName))
                {
                    FileStream fileStream = new FileStream(grbDirectory + FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    gribfiles.Add(FileName, fileStream);
                }

                FileStream input = gribfiles[FileName];
                // RecordNumber is an absolute byte position, so each record is one byte.
                input.Seek(RecordNumber, SeekOrigin.Begin);
                BinaryReader binaryReader = new BinaryReader(input);
                byte value = binaryReader.ReadByte();
                return value;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                // The original exception's full text becomes the message of a new Exception.
                throw new System.Exception(exception.ToString());
            }
        }

        public static bool IsStandardLevel(int FL)
        {
            int lastIndex = checked(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).Length - 2);
            for (int index = 0; index <= lastIndex; ++index)
            {
                if (FL == Conversions.ToInteger(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).GetValue(index).ToString().Substring(3, 3)))
                    return true;
            }
            return false;
        }
        public static void CloseFS()
        {
            foreach (FileStream gribfile
                in gribfiles.Values)
            {
                try
                {
                    gribfile.Close();
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception exception = ex;
                    throw exception;
                }
            }
            // Clearing after closing lets the next read of the same name reopen the file.
            gribfiles.Clear();
        }
    }
}
