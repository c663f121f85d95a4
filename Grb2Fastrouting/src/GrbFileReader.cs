/*
 * Finds and reads forecast data files in one directory. A file name is built from a time: 'D', a
 * letter for the year, then month, day and hour, then '.DMI'. GetFileNames picks the one or two
 * files that bracket a time and records in CalculationImpossible whether any of them is missing.
 * ReadByteFromFile then reads single bytes, keeping one open stream per file until CloseFS closes
 * them all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Grb2Fastrouting
{
    public class GrbFileReader
    {
        private Hashtable _gribfiles;
        private string _grbDirectory;
        private bool _calculationImpossible;
        private string _filesDir;

        public GrbFileReader(string filesDir)
        {
            _filesDir = filesDir;
            _gribfiles = new Hashtable();
            _calculationImpossible = false;
            // Ensures a trailing backslash so file names can be appended directly.
            if (_filesDir.EndsWith("\\"))
                _grbDirectory = _filesDir;
            else
            {
                _grbDirectory = _filesDir + "\\";
            }
        }

        public bool CalculationImpossible => _calculationImpossible;

        /// <summary>
        /// The letter is 'A' plus the years since baseYear: the base year gives A, and two years
        /// later gives C.
        /// </summary>
        private string GetCurrentCharPrefix(DateTime dt)
        {
            var baseYear = 2010;
            var charCodeA = 65;
            checked
            {
                var yearsSinceBase = dt.Year - baseYear;
                var expression = Strings.Chr(yearsSinceBase + charCodeA);
                return expression.ToString();
            }
        }

        /// <summary>
        /// Example: a year one after baseYear, month 03, day 05, hour 18 gives "DB030518.DMI";
        /// minutes are not part of the name.
        /// </summary>
        private string GetDmiFileName(DateTime fileTime)
        {
            var result = string.Empty;
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("D");
            stringBuilder.Append(GetCurrentCharPrefix(fileTime));
            stringBuilder.Append(fileTime.ToString("MMddHH"));
            stringBuilder.Append(".DMI");
            result = stringBuilder.ToString();
            return result;
        }

        private bool DmiFileExists(DateTime requiredFileTime)
        {
            var path = _grbDirectory + GetDmiFileName(requiredFileTime);
            if (File.Exists(path))
                return true;
            return false;
        }

        /// <summary>
        /// An hour divisible by six (0, 6, 12, 18) returns the time itself, minutes included. Any
        /// other hour returns the start of its 6-hour slot and the slot six hours later, e.g. 14:20
        /// gives 12:00 and 18:00.
        /// </summary>
        private List<DateTime> GetForecastTimes(DateTime currentDt)
        {
            var list = new List<DateTime>();
            var indexTime = GetIndexTime(0, currentDt);
            var indexTime2 = GetIndexTime(1, currentDt);
            if (checked(currentDt.Hour % 6) == 0)
                list.Add(currentDt);
            else
            {
                list.Add(indexTime);
                list.Add(indexTime2);
            }

            return list;
        }

        /// <summary>
        /// Works with HHmm as a number. hhmm / 600 rounds down to the 6-hour slot, and index 1 adds
        /// six hours. Reaching 2400 carries one day, e.g. 2130 with index 1 becomes 2400, which is
        /// the next day at 0000.
        /// </summary>
        private DateTime GetIndexTime(int index, DateTime currentDT)
        {
            var text = currentDT.ToString("yyyyMMddHHmm");
            var hhmm = int.Parse(Strings.Right(text, 4));
            checked
            {
                hhmm = (int)Math.Round(Conversion.Int(hhmm / 600.0) * 600.0);
                hhmm += 600 * index;
                var daysCarried = (int)Conversion.Int(hhmm / 2400.0);
                if (hhmm < 0)
                    hhmm = 2400 * (0 - daysCarried) + hhmm;
                hhmm %= 2400;
                var dateTime = DateTime.ParseExact(Strings.Left(text, 8), "yyyyMMdd", null);
                dateTime = DateAndTime.DateAdd(DateInterval.Day, daysCarried, dateTime);
                // D4 pads the hour-minute number, so 600 becomes "0600".
                return DateTime.ParseExact(dateTime.ToString("yyyyMMdd") + hhmm.ToString("D4"), "yyyyMMddHHmm", null);
            }
        }

        /// <summary>
        /// Resets the flag on each call. When any required file is missing, the list comes back
        /// empty and CalculationImpossible is true.
        /// </summary>
        public List<string> GetFileNames(DateTime currentDT)
        {
            _calculationImpossible = false;
            var forecastTimes = GetForecastTimes(currentDT);
            var list = new List<string>();
            switch (forecastTimes.Count)
            {
                case 1:
                {
                    if (DmiFileExists(forecastTimes[0]))
                        list.Add(GetDmiFileName(forecastTimes[0]));
                    else
                        _calculationImpossible = true;

                    break;
                }
                case 2:
                {
                    if (DmiFileExists(forecastTimes[0]) && DmiFileExists(forecastTimes[1]))
                    {
                        list.Add(GetDmiFileName(forecastTimes[0]));
                        list.Add(GetDmiFileName(forecastTimes[1]));
                    }
                    else
                        _calculationImpossible = true;

                    break;
                }
            }

            return list;
        }

        /// <summary>
        /// RecordNumber is a byte offset from the start of the file. The first read of a file opens
        /// it and caches the stream by name, and later reads reuse it. The BinaryReader is never
        /// disposed, which leaves the shared stream open. Any error is rethrown as a plain
        /// Exception carrying the original exception's text.
        /// </summary>
        public byte ReadByteFromFile(long RecordNumber, string FileName)
        {
            try
            {
                if (!_gribfiles.ContainsKey(FileName))
                {
                    // FileMode.Open throws if the file does not exist, so nothing is cached for a
                    // missing name.
                    var value = new FileStream(_grbDirectory + FileName, FileMode.Open, FileAccess.Read);
                    _gribfiles.Add(FileName, value);
                }

                var fileStream = (FileStream)_gribfiles[FileName];
                fileStream.Seek(RecordNumber, SeekOrigin.Begin);
                var binaryReader = new BinaryReader(fileStream);
                var result = binaryReader.ReadByte();
                return result;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new Exception(ex.ToString());
            }
        }

        public void CloseFS()
        {
            IEnumerator enumerator = default;
            try
            {
                enumerator = _gribfiles.Values.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var fileStream = (FileStream)enumerator.Current;
                    try
                    {
                        fileStream.Close();
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        throw new Exception(ex.ToString());
                    }
                    finally
                    {
                        if (!Information.IsNothing(fileStream))
                            fileStream.Close();
                    }
                }
            }
            finally
            {
                var disposableEnumerator = enumerator;
                if (disposableEnumerator is IDisposable)
                    (disposableEnumerator as IDisposable)?.Dispose();
            }

            // Emptying the cache makes the next ReadByteFromFile open the file again.
            _gribfiles.Clear();
        }
    }
}
