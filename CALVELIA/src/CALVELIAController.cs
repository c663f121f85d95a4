using System;
using System.Collections.Generic;
using System.IO;
using CALVELIA.DMIFILES;


namespace CALVELIA
{
	public class CALVELIAController
	{

		private double _CALVELIA;
		private List<clsCALVELIA> _CALVELIAArray;

		private bool pInterpolate;

		private System.Threading.Mutex mut;
        /// <summary>
        /// 600000 ms is ten minutes of waiting for the named mutex.
        /// </summary>
        private const int pMutexTimeout = 600000;


		/// <summary>
		/// This is a constructor of the main class used for calculations. 
		/// </summary>
		/// <param name="filesDir">firg. directory.</param>
		/// <param name="interpolate">Specifies whether or not interpolation is being used.</param>
		/// <remarks></remarks>
		public CALVELIAController(string filesDir, bool interpolate)
		{
			// The mutex is named, so calls in every process on the machine run one at a time. This
			// matters because Service keeps shared static state: file streams, directory and flag.
			mut = new System.Threading.Mutex(false, "CALVELIAMutex");
			this.pInterpolate = interpolate;
			// Static state is reset here, so creating a controller affects every other instance in
			// use.
			Service.gribfiles = new Dictionary<string, FileStream>();
			Service.CalculationImpossible = false;
			if (filesDir.EndsWith("\\")) {
				Service.grbDirectory = filesDir;
			} else {
				Service.grbDirectory = filesDir + "\\";
			}
		}

		/// <summary>
		/// This method serves as an overload to the main CalculateCALVELIA() function
		/// </summary>
		/// <param name="segment">Segment for which to calculate the CALVELIA.</param>
		/// <returns>Returns true if the CALVELIA of the segment was calculated based on data from the firg. grib-files.</returns>
		/// <remarks></remarks>
		public bool CalculateCALVELIA(ref clsCALVELIA segment)
		{
			bool success;
			try {
				List<clsCALVELIA> segments = new List<clsCALVELIA>();
				segments.Add(segment);
				success = this.CalculateCALVELIA(ref segments);
			} catch (Exception) {
				success = false;
			}
			return success;
		}

		/// <summary>
		/// This method is used to calculate the CALVELIA for one or several segments based on the coordinates, flight level and true airspeed.
		/// </summary>
		/// <param name="segments">A list of segments to be calculated</param>
		/// <returns>Returns true if the CALVELIA of each segment was calculated.</returns>
		/// <remarks></remarks>
		public bool CalculateCALVELIA(ref List<clsCALVELIA> segments)
		{
			bool success;
			try {
				// The result of WaitOne is ignored. After a timeout the work still runs, and
				// ReleaseMutex in finally then throws because this thread does not own the mutex.
				mut.WaitOne(pMutexTimeout);
				int i = 0;
				List<string> fileNames = null;

				for (i = 0; i <= segments.Count - 1; i++) {
					clsCALVELIA tempCALVELIA = segments[i];
					List<DateTime> fileTimes = GrbwDate.FindDmiFileTimes(tempCALVELIA.CALVELIATime, pInterpolate);
					// find the firg file names
					fileNames = Service.GetFileNames(fileTimes);
					// Service sets CalculationImpossible while finding file names. When no data is
					// available the segment gets an CALVELIA of 0 and still counts as a success.
					if (!Service.CalculationImpossible) {
						tempCALVELIA.CALVELIA = this.GetCALVELIA(ref tempCALVELIA, fileNames);
					} else {
						tempCALVELIA.CALVELIA = 0;
					}
				}
				success = true;
			} catch (Exception) {
				success = false;
			} finally {
				// Open file streams are closed before the mutex is released, so the next holder
				// opens its own.
				Service.CloseFS();
				mut.ReleaseMutex();
			}
			return success;
		}

		/// <summary>
		/// This method is used to calculate the CALVELIA for a given segment based on the coordinates, flight level and true airspeed.
		/// </summary>
		/// <param name="segment">A particular segment to be calculated</param>
		/// <returns>Returns the calculated CALVELIA of the segment.</returns>
		/// <remarks></remarks>
		private double GetCALVELIA(ref clsCALVELIA segment, List<string> fileNames)
		{
			int wS = 0;
			int wD = 0;
			double distance = 0;
			double course = 0;
			
			double CALVELIA = default(double);

			// A segment of zero length is skipped because FindGCCourse would divide by zero.
			if (segment.startLat == segment.endLat & segment.startLon == segment.endLon) {
				CALVELIA = 0;
			} else {
				try {
					//Find the wind speed and direction from the files for the start coordinates and flight level
					if (segment.flightLevel > 530) segment.flightLevel = 530;
					if (segment.flightLevel < 50) segment.flightLevel = 50;
					FcstPointWind FcstWindResult = new FcstPointWind(segment.startLat, segment.startLon, segment.flightLevel, segment.CALVELIATime, fileNames, pInterpolate);
					wD = FcstWindResult.WindDirection;
					wS = FcstWindResult.WindSpeed;
					//Distance between the start and end point of the segment.
					distance = Calculator.FindGCDistanceInNM(segment.startLat, segment.startLon, segment.endLat, segment.endLon);
					//Segment's course based on the lat-lon coordinates of start and end point.
					course = Calculator.FindGCCourse(segment.startLat, segment.startLon, segment.endLat, segment.endLon);
					//Result CALVELIA.
					CALVELIA = Calculator.FindCALVELIA(segment.TAS, wS, course, wD, distance);
				} catch (Exception ex) {
					throw new Exception(ex.ToString());
				}

			}
			return CALVELIA;
		}
	}
}
