using System;
using System.Collections.Generic;
using System.Text;
using SelnoTix.Legacy.Navigation;
using ErrorHandler;

namespace AutorouteClasses
{
    /// <summary>
    /// Autoroute Segment class.
    /// </summary>
    public class clsAutoRouteSegment : IDisposable
    {
        #region "Querty Properties"
        /// <summary>
        /// The Airway that this segment follows.
        /// </summary>
        public string Airway { get; set; }

        /// <summary>
        /// Distance to the segment of the airway that connects to the other FIR.
        /// </summary>
        public double DistanceToSegment { get; set; }

        // Retrieve the FIR associated with the start point
        public string StartFIR { get; set; } = "";

        // Retrieve the FIR associated with the end point
        public string EndFIR { get; set; } = "";
        #endregion

        /// <summary>
        /// ID for the segment
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// ID for the starting location
        /// </summary>
        public string StartId { get; set; }

        /// <summary>
        /// Position for the start location
        /// </summary>
        private clsPosition pStartPos;

        /// <summary>
        /// Position for the Start Location
        /// </summary>
        public clsPosition StartPos
        {
            // Course is only set once both ends are known, whichever setter runs last.
            get => pStartPos;
            set
            {
                pStartPos = value;
                // Non-short-circuit &, but both operands are plain null checks, so the result is
                // the same as &&.
                if ((pStartPos != null) & (pSlutPos != null))
                    Course = pStartPos.CourseTo(pSlutPos);
            }
        }

        /// <summary>
        /// ID for the ending location
        /// </summary>
        public string SlutId { get; set; }

        /// <summary>
        /// The position of the ending location
        /// </summary>
        private clsPosition pSlutPos;

        /// <summary>
        /// Position for the ending location
        /// </summary>
        public clsPosition SlutPos
        {
            get => pSlutPos;
            set
            {
                pSlutPos = value;
                // Same rule as StartPos: Course is recomputed from start to end whenever an end
                // changes and both exist.
                if ((pStartPos != null) & (pSlutPos != null))
                    Course = pStartPos.CourseTo(pSlutPos);
            }
        }

        /// <summary>
        /// Distance for the segment
        /// </summary>
        public double Dist { get; set; }

        /// <summary>
        /// The distance to the destination point for this segment
        /// </summary>
        public double DistanceToDest { get; set; }

        /// <summary>
        /// The course traveled from start to destination
        /// </summary>
        public double Course { get; set; }

        /// <summary>
        /// Maximum flightlevel allowed for the segment
        /// </summary>
        public int MaxFL { get; set; } = 999;


        /// <summary>
        /// Minimum flightlevel allowed for the segment
        /// </summary>
        public int MinFL { get; set; }

        /// <summary>
        /// Method to use for determine travel distance
        /// </summary>
        public AutorouteCalcMethod CalcMethod { get; set; }

        /// <summary>
        /// Flightlevel for vertical limits
        /// </summary>
        public int Flightlevel { get; set; }

        /// <summary>
        /// Flightlevel shown in the output
        /// </summary>
        public int ATCFlightlevel { get; set; }

        /// <summary>
        /// Segment type
        /// </summary>
        public ASType Type { get; set; }

        /// <summary>
        /// List of connecting segments
        /// </summary>
        public List<clsAutoRouteSegment> RouteEnding { get; set; }

        /// <summary>
        /// List of cruise tables
        /// </summary>
        public List<string> CruiseTables { get; set; }

        /// <summary>
        /// Is there a corresponding airway connection?
        /// </summary>
        public bool HasAwyConnection { get; set; }

        /// <summary>
        /// FromId as int
        /// </summary>
        public int FromIdInt { get; set; }

        /// <summary>
        /// ToId as int
        /// </summary>
        public int ToIdInt { get; set; }

        /// <summary>
        /// Bool to determine if the current segment IS an arrival route.
        /// </summary>
        public bool IsArrivalRoute { get; set; }

        /// <summary>
        /// Initializes a new, empty instance of the clsAutoRouteSegment class
        /// </summary>
        public clsAutoRouteSegment()
        {
        }

        /// <summary>
        /// Initializes a new instance of the clsAutoRouteSegment class
        /// </summary>
        /// <param name="Id">ID for the segment</param>
        /// <param name="StartId">ID for the starting position</param>
        /// <param name="StartPos">Position for the start location</param>
        /// <param name="FromIdInt">ID to start from</param>
        /// <param name="EndId">ID for the ending location</param>
        /// <param name="EndPos">Position of the ending location</param>
        /// <param name="ToIdInt">ID to end on</param>
        /// <param name="Dist">Distance for the segment</param>
        /// <param name="CalcMethod">Method to use for determine travel distance</param>
        /// <param name="Flightlevel">Flightlevel for vertical limits</param>
        /// <param name="ATCFlightlevel">Flightlevel shown in the output</param>
        /// <param name="Type">Segment type</param>
        public clsAutoRouteSegment(string Id, string StartId, clsPosition StartPos, int FromIdInt, string EndId, clsPosition EndPos, int ToIdInt, double Dist, AutorouteCalcMethod CalcMethod, int Flightlevel, int ATCFlightlevel, ASType Type)
        {
            // Uses the given Id as it is, not the start-end key.
            Initialize(Id,StartId,StartPos,FromIdInt,EndId,EndPos,ToIdInt,Dist,CalcMethod,Flightlevel,ATCFlightlevel,Type);
        }

        /// <summary>
        /// Initializes a new instance of the clsAutoRouteSegment class
        /// </summary>
        /// <param name="StartId">ID for the starting position</param>
        /// <param name="StartPos">Position for the start location</param>
        /// <param name="FromIdInt">ID to start from</param>
        /// <param name="EndId">ID for the ending location</param>
        /// <param name="EndPos">Position of the ending location</param>
        /// <param name="ToIdInt">ID to end on</param>
        /// <param name="CalcMethod">Method to use for determine travel distance</param>
        /// <param name="Flightlevel">Flightlevel for vertical limits</param>
        /// <param name="ATCFlightlevel">Flightlevel shown in the output</param>
        /// <param name="Type">Segment type</param>
        public clsAutoRouteSegment(string StartId, clsPosition StartPos, int FromIdInt, string EndId, clsPosition EndPos, int ToIdInt, AutorouteCalcMethod CalcMethod, int Flightlevel, int ATCFlightlevel, ASType Type)
        {
            // The Id is built as "StartId-EndId" and Dist starts at 0 for a calculator to fill in
            // later.
            Initialize(GetKey(StartId, EndId),StartId,StartPos,FromIdInt,EndId,EndPos,ToIdInt,0,CalcMethod,Flightlevel,ATCFlightlevel,Type);
        }

        /// <summary>
        /// Initialize a new instance of clsAutoRouteSegment
        /// </summary>
        /// <param name="Id">ID for the segment</param>
        /// <param name="StartId">ID for the starting position</param>
        /// <param name="StartPos">Position for the start location</param>
        /// <param name="FromIdInt">ID to start from</param>
        /// <param name="EndId">ID for the ending location</param>
        /// <param name="EndPos">Position of the ending location</param>
        /// <param name="ToIdInt">ID to end on</param>
        /// <param name="Dist">Distance for the segment</param>
        /// <param name="CalcMethod">Method to use for determine travel distance</param>
        /// <param name="Flightlevel">Flightlevel for vertical limits</param>
        /// <param name="ATCFlightlevel">Flightlevel shown in the output</param>
        /// <param name="Type">Segment type</param>
        private void Initialize(string Id, string StartId, clsPosition StartPos, int FromIdInt, string EndId, clsPosition EndPos, int ToIdInt, double Dist, AutorouteCalcMethod CalcMethod, int Flightlevel, int ATCFlightlevel, ASType Type)
        {
            try
            {
                this.Id = Id;
                this.StartId = StartId;
                // Course is computed once SlutPos is set two lines down, since both positions are
                // then known.
                this.StartPos = StartPos;
                this.FromIdInt = FromIdInt;
                this.SlutId = EndId;
                this.SlutPos = EndPos;
                this.ToIdInt = ToIdInt;
                this.Dist = Dist;
                this.CalcMethod = CalcMethod;
                this.Flightlevel = Flightlevel;
                this.ATCFlightlevel = ATCFlightlevel;
                this.Type = Type;
            }
            catch (Exception ex)
            {
                // Failures are handed to the error handler rather than thrown, so a partly set
                // segment can come out of a constructor.
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Builds a unique segment ID from the start and end IDs
        /// </summary>
        /// <param name="StartId">Start location ID</param>
        /// <param name="SlutId">Ending location ID</param>
        /// <returns>Key for the segment</returns>
        public string GetKey(string StartId, string SlutId)
        {
            StringBuilder Key = new StringBuilder();

            try
            {
                // Example: "ABC" and "DEF" give "ABC-DEF"; a null id gives an empty part, such as
                // "ABC-".
                Key.AppendFormat("{0}-{1}", StartId, SlutId);
                return Key.ToString();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            // Only reached when formatting failed and the error handler returned.
            return null;
        }

        /// <summary>
        /// Text version of the segment
        /// </summary>
        /// <returns>Text describing start and end of the segment</returns>
        public override string ToString()
        {
            // Throws when either position is null, including after Dispose.
            return StartId + " (" + StartPos.ToString() + " - " + this.StartFIR + " - " + this.FromIdInt.ToString() + ") - " + SlutId + " (" + SlutPos.ToString() + " - " + EndFIR + " - " + ToIdInt.ToString() + ")";
        }

        /// <summary>
        /// Object disposal
        /// </summary>
        public void Dispose()
        {
            // Only clears the positions; Course and the other values stay as they were.
            this.pStartPos = null;
            this.pSlutPos = null;
        }
    }
}
