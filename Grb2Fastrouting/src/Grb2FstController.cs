/*
 * Gets wind and temperature for positions. It asks GrbFileReader for the forecast files around
 * each position's time, then reads the values through PointData. When the files are missing or the
 * read fails, the MetPoint carries 999 for its values. File streams opened during reading stay
 * cached in the reader until CloseFS is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Grb2Fastrouting
{
    public class Grb2FstController
    {
        private MetPoint _metPoint;
        private ArrayList _metPoints;
        private GrbFileReader _grbReader;

        public Grb2FstController(string filesDir)
        {
            _grbReader = new GrbFileReader(filesDir);
        }

        public MetPoint MetPointData => _metPoint;

        public void ProcessMetData_OnePosition(double lat, double lon, int fl, DateTime currentTime)
        {
            // GetFileNames also sets CalculationImpossible, so it must run before that flag is
            // read.
            var fileNames = _grbReader.GetFileNames(currentTime);
            if (!_grbReader.CalculationImpossible)
            {
                _metPoint = GetDataForOnePoint(lat, lon, fl, currentTime, fileNames);
                // Streams are closed only on this path; the failure branch never creates
                // PointData.
                _grbReader.CloseFS();
            }
            else
            {
                _metPoint = new MetPoint(lat, lon, fl, currentTime);
                _metPoint.WindDirection = 999;
                _metPoint.WindSpeed = 999;
                _metPoint.Temperature = 999;
            }
        }

        /// <summary>
        /// Results keep the input order, and each call starts a fresh list.
        /// </summary>
        public ArrayList GetMetData_Array(ArrayList positions)
        {
            _metPoints = new ArrayList();
            GetDataForArray(positions);
            return _metPoints;
        }

        private MetPoint GetDataForOnePoint(double lat, double lon, int fl, DateTime timeDT, List<string> fileNames)
        {
            var metPoint = new MetPoint(lat, lon, fl, timeDT);
            try
            {
                // The flight level is clamped to 50..530 for the lookup only, e.g. 600 reads as
                // 530, while the returned MetPoint keeps the requested level.
                if (fl > 530)
                    fl = 530;
                if (fl < 50)
                    fl = 50;
                var pointData = new PointData(lat, lon, fl, timeDT, fileNames, _grbReader);
                metPoint.WindDirection = pointData.WindDirection;
                metPoint.WindSpeed = pointData.WindSpeed;
                metPoint.Temperature = pointData.Temperature;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception error = ex;
                metPoint.WindDirection = 999;
                metPoint.WindSpeed = 999;
                metPoint.Temperature = 999;
                metPoint.WindShearFactor = 999;
                Interaction.MsgBox("Error calculating Wind/T data " + error, MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }

            return metPoint;
        }

        private void GetDataForArray(ArrayList positions)
        {
            var lastIndex = positions.Count - 1;
            checked
            {
                for (var i = 0; i <= lastIndex; i++)
                {
                    // Each entry must be a MetPoint. On success a new MetPoint takes its place in
                    // the results; on failure the input object itself receives the 999 values.
                    var metPoint = (MetPoint)positions[i];
                    var fileNames = _grbReader.GetFileNames(metPoint.TIME);
                    if (!_grbReader.CalculationImpossible)
                    {
                        metPoint = GetDataForOnePoint(metPoint.LAT, metPoint.LON, metPoint.FL, metPoint.TIME, fileNames);
                    }
                    else
                    {
                        metPoint.WindDirection = 999;
                        metPoint.WindSpeed = 999;
                        metPoint.Temperature = 999;
                        metPoint.WindShearFactor = 999;
                    }

                    _metPoints.Add(metPoint);
                }

                // Streams for all positions are closed once, after the last position.
                _grbReader.CloseFS();
            }
        }
    }
}
