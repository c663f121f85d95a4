using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using NavigationDatabase.Route;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WebAutorouteGenerator
{
    /// <summary>
    /// Holds one run's start data and the navigation helper for its whole lifetime, so every
    /// creator reads ADEP, DEST, Flightlevel, the limits and the Cancelled flag from the
    /// clsAutorouteStartData instance given to the constructor. The instance methods add into a
    /// caller-supplied dictionary keyed by segment Id. The static Check methods only read the start
    /// data passed to them and can be called without an instance.
    /// </summary>
    public class AutorouteDCTSegmentsFactory
    {
        /// <summary>
        /// Signature for progress notifications; each listener receives one plain text message per
        /// call.
        /// </summary>
        public delegate void Autoroute_ActionEventHandler(string strAction);

        /// <summary>
        /// Raised with progress text through the null-conditional operator, so a factory with no
        /// subscribers runs silently. Most messages are raised only when
        /// AutorouteShared.RaiseActionEvents is set, but the segment counts from
        /// ReportNumberOfSegmentsAdded are raised every time.
        /// </summary>
        public event Autoroute_ActionEventHandler Autoroute_Action;

        /// <summary>
        /// Start data of the run. It supplies positions, flight levels, limits and cancellation,
        /// and its AutoRouteSegments collection receives the departure connections and is what
        /// ReportNumberOfSegmentsAdded counts.
        /// </summary>
        private clsAutorouteStartData AutorouteStartData { get; set; }
        /// <summary>
        /// Repository taken from the helper's NAVRepo at construction; it lists the DCT segment
        /// types and answers the edge queries bounded by the run's limits.
        /// </summary>
        private NavigationRepository NavRepo { get; set; }

        /// <summary>
        /// Half-width of the course window used by GetARSegment around the course from a segment's
        /// start point to DEST; with 60 the accepted window spans 120 in total.
        /// </summary>
        private int AutorouteMaxCourseDiff = 60;
        /// <summary>
        /// Count of AutoRouteSegments recorded at the previous progress report. It starts at 0, so
        /// the first report gives the whole current count as added.
        /// </summary>
        private int SegmentCount = 0;

        /// <summary>
        /// Category names compared against DCTSegmentType.Category.CategoryName in
        /// CreateDCTAutorouteSegments; a type whose category matches none of them produces no
        /// segments.
        /// </summary>
        private const string DCTSegmentNATCategory = "NAT";
        private const string DCTSegmentAPTCategory = "APT";
        private const string DCTSegmentFIRCategory = "FIR";
        private const string DCTSegmentVORCategory = "VOR";
        private const string DCTSegmentAREACategory = "AREA";

        /// <summary>
        /// Type names compared against DCTSegmentType.TypeName for AREA-category types; the
        /// matching name is also passed to CreateAreaDCTAutorouteSegments, where it only appears in
        /// the progress message.
        /// </summary>
        private const string DCTSegmentIORRAType = "IORRA";
        private const string DCTSegmentAORRAType = "AORRA";
        private const string DCTSegmentNPACType = "NPAC";
        private const string DCTSegmentSPACType = "SPAC";
        private const string DCTSegmentCARSAMType = "CARSAM";
        private const string DCTSegmentCANADAType = "CANADA";

        /// <summary>
        /// Reads NAVRepo from the helper at once, so the helper must be non-null; a null helper
        /// fails with a NullReferenceException here, before any segment is built.
        /// </summary>
        public AutorouteDCTSegmentsFactory(clsAutorouteStartData autorouteStartData, AutorouteNAVDataHelper autorouteNavDataHelper)
        {
            AutorouteStartData = autorouteStartData;
            NavRepo = autorouteNavDataHelper.NAVRepo;
            AutorouteNAVDataHelperInstance = autorouteNavDataHelper;

        }

        /// <summary>
        /// Helper used for airway checks, the NAT direction checks and the waypoint searches
        /// through its NAVDataHelperInstance; set once by the constructor and not changed elsewhere
        /// in this class.
        /// </summary>
        protected AutorouteNAVDataHelper AutorouteNAVDataHelperInstance
        {
            get;
            set;
        }

        /// <summary>
        /// Check if data in the NAT, APT, and FIR categories should be included and then pass them to the appropriate method.
        /// </summary>
        public Dictionary<string, clsAutoRouteSegment> CreateDCTAutorouteSegments()
        {
            // The dictionary returned to the caller; every category creator adds into it, and a
            // second segment with an Id already present is dropped.
            Dictionary<string, clsAutoRouteSegment> autorouteSegments = new Dictionary<string, clsAutoRouteSegment>();

            // Set to each type's name before that type is processed, so the wrapped exception
            // below names the type that was in progress when the failure happened rather than the
            // last one that finished.
            string lastSuccessfulCreated = "";
            try
            {
                // Records the starting count so that each later report shows only what the
                // following type added; see ReportNumberOfSegmentsAdded for the arithmetic.
                ReportNumberOfSegmentsAdded($@"Before creating DCT segments");
                foreach (DCTSegmentType dctType in NavRepo.GetAllDctSegmentTypes())
                {
                    lastSuccessfulCreated = dctType.TypeName;
                    // A null category name falls through every branch, so such a type adds nothing
                    // and only produces a progress report.
                    if ((dctType.Category.CategoryName ?? "") == DCTSegmentNATCategory)
                    {
                        CreateNATDCTAutorouteSegments(dctType, autorouteSegments);
                    }
                    else if ((dctType.Category.CategoryName ?? "") == DCTSegmentAPTCategory)
                    {
                        // APT, FIR and VOR types are handled once per code in the type's FIRList,
                        // and an empty FIRList produces nothing. The edge query inside each
                        // creator depends on the type, not the FIR, so three FIRs run the same
                        // query three times; repeated segments are dropped by Id.
                        foreach (string fir in dctType.FIRList)
                        {
                            CreateAPTDCTAutorouteSegments(autorouteSegments, dctType, fir);
                        }
                    }
                    else if ((dctType.Category.CategoryName ?? "") == DCTSegmentFIRCategory)
                    {
                        foreach (string fir in dctType.FIRList)
                        {
                            CreateFIRDCTAutorouteSegments(autorouteSegments, dctType, fir);
                        }
                    }
                    else if ((dctType.Category.CategoryName ?? "") == DCTSegmentVORCategory)
                    {
                        foreach (string fir in dctType.FIRList)
                        {
                            CreateVORDCTAutorouteSegments(autorouteSegments, dctType, fir);
                        }
                    }
                    else if ((dctType.Category.CategoryName ?? "") == DCTSegmentAREACategory)
                    {
                        // AREA types are routed by TypeName to one of the six area creators; an
                        // AREA type whose name matches none of the six constants is skipped.
                        if ((dctType.TypeName ?? "") == DCTSegmentSPACType)
                        {
                            CreateSPACDCTAutorouteSegments(autorouteSegments, dctType);
                        }
                        else if ((dctType.TypeName ?? "") == DCTSegmentNPACType)
                        {
                            CreateNPACDCTAutorouteSegments(autorouteSegments, dctType);
                        }
                        else if ((dctType.TypeName ?? "") == DCTSegmentAORRAType)
                        {
                            CreateAORRADCTAutorouteSegments(autorouteSegments, dctType);
                        }
                        else if ((dctType.TypeName ?? "") == DCTSegmentIORRAType)
                        {
                            CreateIORRADCTAutorouteSegments(autorouteSegments, dctType);
                        }
                        else if ((dctType.TypeName ?? "") == DCTSegmentCARSAMType)
                        {
                            CreateCARSAMDCTAutorouteSegments(autorouteSegments, dctType);
                        }
                        else if ((dctType.TypeName ?? "") == DCTSegmentCANADAType)
                        {
                            CreateCANADADCTAutorouteSegments(autorouteSegments, dctType);
                        }
                    }
                    // Reported after every type, whether it produced segments, was skipped or was
                    // cancelled.
                    ReportNumberOfSegmentsAdded($@"After creating DCT segments for {dctType.TypeName} - {dctType.Description}");
                }

                // After all types, each departure point whose point has no airways gets direct
                // connections to nearby points. These segments go into
                // AutorouteStartData.AutoRouteSegments, not into the dictionary this method
                // returns.
                if(AutorouteStartData.FromItemList != null && AutorouteStartData.FromItemList.Any())
                {
                    foreach(AutorouteDeparturePoint autoroutePoint in AutorouteStartData.FromItemList)
                    {
                        //if airport does not have airways then it needs a dct segment
                        if(!AutorouteNAVDataHelperInstance.HasAirways(autoroutePoint.Point))
                        {
                            CreateDeparturePointConnections(autoroutePoint.Point, AutorouteStartData.AutoRouteSegments);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Appends the full text of the original exception, including its stack trace, to
                // the message instead of attaching it as InnerException. Example: a failure while
                // handling type X produces a message starting with the prefix and X, followed by
                // that text.
                throw new Exception($@"Error creating DCT segments - {lastSuccessfulCreated}" + ex.ToString());
            }

            return autorouteSegments;
        }

        /// <summary>
        /// Check if SPAC DCT Segments should be included and create them
        /// </summary>
        /// <param name="autorouteSegments"></param>
        public void CreateSPACDCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType)
        {
            // Direction tests are combined with OR: either the eastbound or the westbound SPAC
            // test enables the SPAC area edges. The NPAC, IORRA, CARSAM, AORRA and CANADA creators
            // follow the same pattern with their own tests.
            bool includeSegments = false;
            try
            {
                // Checked before the direction tests; CreateAreaDCTAutorouteSegments checks again
                // on entry, but nothing checks between individual edges.
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (CheckSPACEastbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (CheckSPACWestbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (includeSegments)
                {
                    CreateAreaDCTAutorouteSegments(autorouteSegments, dctType, DCTSegmentSPACType);
                }
            }
            catch (Exception ex)
            {
                // Rewraps with the original's text as the message; when called from
                // CreateDCTAutorouteSegments the text is wrapped a second time by that method's
                // handler.
                throw new Exception(ex.ToString());
            }
        }
        #region Create departure point connections

        /// <summary>
        /// Gives a departure point that has no airways direct links to nearby points, so it can
        /// join the network. Candidates come from the NAV helper's search around the departure
        /// position and are kept only if they have airways themselves or match an arrival point;
        /// each kept candidate becomes one DCT segment from the departure point at the run's flight
        /// levels.
        /// </summary>
        private void CreateDeparturePointConnections(IPoint departurePoint, Dictionary<string, clsAutoRouteSegment> autoRouteSegments)
        { 
            if(autoRouteSegments == null)
            {
                autoRouteSegments = new Dictionary<string, clsAutoRouteSegment>();
            }

            // A null departure point adds nothing.
            if(departurePoint == null)
            {
                return;
            }

            // Searches around the departure point's position with the value 100, then keeps only
            // points accepted by HasAirways or IsArrivalPoint against the run's ArrPoints.
            List<IPoint> pointIdentifications = AutorouteNAVDataHelperInstance.NAVDataHelperInstance.FindWaypointsFromNAV2(new clsPosition(departurePoint.Position.Latitude, departurePoint.Position.Longitude), 100)
                .Where(n => AutorouteNAVDataHelperInstance.HasAirways(n) || IsArrivalPoint(n, AutorouteStartData.ArrPoints)).ToList();

            foreach (IPoint item in pointIdentifications)
            {
                clsAutoRouteSegment autorouteSegment = CreateDCTAutorouteSegment(departurePoint, item,
                    AutorouteStartData.Flightlevel, AutorouteStartData.ATCFlightlevel);
                // Goes through AddAutorouteSegment, so a segment whose Id is already in the
                // collection is not added again.
                AddAutorouteSegment(autoRouteSegments, autorouteSegment);
            }
        }


        /// <summary>
        /// Adds a segment under its Id unless that Id is already present, so the first segment
        /// stored for an Id is kept and later ones are ignored. A null dictionary or segment is a
        /// no-op, which lets callers pass the null that GetARSegment returns for rejected edges.
        /// </summary>
        private void AddAutorouteSegment(Dictionary<string, clsAutoRouteSegment> autoRouteSegments, clsAutoRouteSegment autorouteSegment)
        {
            if(autoRouteSegments == null || autorouteSegment == null)
            {
                return;
            }

            if (!autoRouteSegments.ContainsKey(autorouteSegment.Id))
            {
                autoRouteSegments.Add(autorouteSegment.Id, autorouteSegment);
            }
        }

        /// <summary>
        /// This method calculates the distance between a point and an arrival point
        /// If the two points are near each other its deemed that they are the same
        /// </summary>
        /// <param name="point"></param>
        /// <param name="arrivalPoints"></param>
        /// <returns></returns>
        private bool IsArrivalPoint(IPoint point, Dictionary<string, clsPosition> arrivalPoints)
        {
            // A point counts as an arrival point only when both tests pass: its Identifier is a
            // key of arrivalPoints, and the stored position lies at most 1 from the point's own
            // position by GCDistanceTo. Example: a matching identifier at a distance of 5 returns
            // false.
            if (point == null || arrivalPoints == null || !arrivalPoints.Any())
            {
                return false;
            }
            // Testing the key first keeps the dictionary indexer below from throwing
            // KeyNotFoundException.
            if (!arrivalPoints.ContainsKey(point.Identifier))
            {
                return false;
            }
            if (arrivalPoints[point.Identifier].GCDistanceTo(new clsPosition(point.Position.Latitude, point.Position.Longitude)) <= 1)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Check if NPAC DCT segments should be included and create them
        /// </summary>
        /// <param name="autorouteSegments"></param>
        private void CreateNPACDCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType)
        {
            // Same pattern as SPAC with the NPAC direction tests, which require both airports
            // strictly north of the equator.
            bool includeSegments = false;
            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (CheckNPACEastbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (CheckNPACWestbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (includeSegments)
                {
                    CreateAreaDCTAutorouteSegments(autorouteSegments, dctType, DCTSegmentNPACType);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Check if IORRA DCT segments should be included and create them
        /// </summary>
        /// <param name="autorouteSegments"></param>
        private void CreateIORRADCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType)
        {
            // Enables the IORRA edges when both airports are below latitude 30 and the route
            // crosses longitude 80 in either direction.
            bool includeSegments = false;
            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (CheckIORRAEastbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (CheckIORRAWestbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (includeSegments)
                {
                    CreateAreaDCTAutorouteSegments(autorouteSegments, dctType, DCTSegmentIORRAType);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Check if CARSAM DCT segments should be included and create them
        /// </summary>
        /// <param name="autorouteSegments"></param>
        private void CreateCARSAMDCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType)
        {
            // Enables the CARSAM edges when both airports are below latitude 30 and the route
            // crosses longitude -30 in either direction.
            bool includeSegments = false;
            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (CheckCARSAMEastbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (CheckCARSAMWestbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (includeSegments)
                {
                    CreateAreaDCTAutorouteSegments(autorouteSegments, dctType, DCTSegmentCARSAMType);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Check if AORRA DCT segments should be included and create them
        /// </summary>
        /// <param name="autorouteSegments"></param>
        private void CreateAORRADCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType)
        {
            // Uses the same crossing of longitude -30 as CARSAM, but the AORRA tests need only one
            // of the two airports below latitude 30.
            bool includeSegments = false;
            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (CheckAORRAEastbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (CheckAORRAWestbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (includeSegments)
                {
                    CreateAreaDCTAutorouteSegments(autorouteSegments, dctType, DCTSegmentAORRAType);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Check if CANADA DCT segments should be included and create them
        /// </summary>
        /// <param name="autorouteSegments"></param>
        private void CreateCANADADCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType)
        {
            // Enables the CANADA edges when both airports are north of the equator and either
            // CANADA direction test passes.
            bool includeSegments = false;
            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (CheckCANADAEastbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (CheckCANADAWestbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (includeSegments)
                {
                    CreateAreaDCTAutorouteSegments(autorouteSegments, dctType, DCTSegmentCANADAType);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void ReportNumberOfSegmentsAdded(string Text)
        {
            // Reuses SegmentCount for the delta: it first becomes current count minus previous
            // count, that value is reported, and it is then reset to the current count for the
            // next call. Example: previous 120 and current 150 reports 30 and stores 150. It
            // counts AutorouteStartData.AutoRouteSegments, not the dictionary being filled in
            // CreateDCTAutorouteSegments.
            SegmentCount = AutorouteStartData.AutoRouteSegments.Count - SegmentCount;
            Autoroute_Action?.Invoke(Text + ": " + SegmentCount.ToString() + " segments added");
            SegmentCount = AutorouteStartData.AutoRouteSegments.Count;

        }

        /// <summary>
        /// Create DCT autoroutesegments using the spac, npac, carsam, etc points
        /// </summary>
        /// <param name="autorouteSegments"></param>
        /// <param name="Area"></param>
        public void CreateAreaDCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType, string Area)
        {
            try
            {
                // Checked once on entry; the edge loop below does not look at Cancelled again.
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }

                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke(string.Format("Creating autoroutesegments from {0} DCT Tracks", Area));
                }
                // Area edges are filtered only by GetARSegment, with neither the flight level
                // distance check nor the NAT intersection test. Which edges come back depends on
                // dctType alone; the area label only changes the message above.
                List<DCTEdge> dctEdges = GetDCTSegmentsWithinLimits(dctType, AutorouteStartData).ToList();
                if (dctEdges != null)
                {
                    foreach (DCTEdge segment in dctEdges)
                    {
                        // Null edges are skipped; a null result from GetARSegment, for an edge
                        // outside the limits or off course, is then dropped by
                        // AddAutorouteSegment.
                        if (segment != null)
                        {
                            clsAutoRouteSegment autoRouteSegment = GetARSegment(segment);
                            AddAutorouteSegment(autorouteSegments, autoRouteSegment);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private IEnumerable<DCTEdge> GetDCTSegmentsWithinLimits(DCTSegmentType dctType, clsAutorouteStartData AutorouteStartData)
        {
            IEnumerable<DCTEdge> dctEdges;

            // APT-category types with both ADEP and DEST set use the airport query, which also
            // receives the two airport Ids. Every other case, including an APT type lacking either
            // airport, uses the general query. Both pass the run's Flightlevel and the latitude
            // and longitude of OrigBLPos and OrigTRPos. Inside this method the parameter named
            // AutorouteStartData hides the property of the same name.
            if ((dctType.Category.CategoryName ?? "") == DCTSegmentAPTCategory
                && AutorouteStartData.ADEP != null && AutorouteStartData.DEST != null)
            {
                dctEdges = NavRepo.GetAirportDCTSegmentsWithinLimits(dctType, AutorouteStartData.Flightlevel,
                    AutorouteStartData.ADEP.Id, AutorouteStartData.DEST.Id,
                    AutorouteStartData.OrigBLPos.Latitude, AutorouteStartData.OrigBLPos.Longitude,
                    AutorouteStartData.OrigTRPos.Latitude, AutorouteStartData.OrigTRPos.Longitude);
            }
            else
            {
                dctEdges = NavRepo.GetDCTSegmentsWithinLimits(dctType, AutorouteStartData.Flightlevel,
                                AutorouteStartData.OrigBLPos.Latitude, AutorouteStartData.OrigBLPos.Longitude,
                                AutorouteStartData.OrigTRPos.Latitude, AutorouteStartData.OrigTRPos.Longitude);
            }

            return dctEdges;
        }

        /// <summary>
        /// Check if NAT DCT segments should be included and create them
        /// </summary>
        /// <param name="autorouteSegments"></param>
        public void CreateNATDCTAutorouteSegments(DCTSegmentType dctType, Dictionary<string, clsAutoRouteSegment> autorouteSegments)
        {
            // NAT edges are wanted when the helper reports a NAT eastbound or westbound flight, or
            // when ADEP or DEST lies in a FIR starting with BG, BI or LPPO, even if neither
            // direction test passes.
            bool includeSegments = false;
            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (AutorouteNAVDataHelperInstance.CheckNATEastbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (AutorouteNAVDataHelperInstance.CheckNATWestbound(AutorouteStartData))
                {
                    includeSegments = true;
                }
                // Dereferences ADEP.FIR and DEST.FIR; a null in either throws, and the exception
                // is rewrapped here and in AdepOrDestInBGOrBIOrLPPO.
                if (AdepOrDestInBGOrBIOrLPPO(AutorouteStartData))
                {
                    includeSegments = true;
                }
                if (includeSegments)
                {
                    if (AutorouteShared.RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Creating autoroutesegments from NAT DCT Tracks");
                    }
                    
                    // Each NAT edge passes three filters in order: it must be non-null,
                    // GetARSegment must accept its limits and course, and it must not be removed
                    // by the NAT track intersection test.
                    List<DCTEdge> dctEdges = GetDCTSegmentsWithinLimits(dctType, AutorouteStartData).ToList();
                    if (dctEdges != null && dctEdges.Any())
                    {
                        foreach (DCTEdge segment in dctEdges)
                        {
                            if (segment != null)
                            {
                                clsAutoRouteSegment autoRouteSegment = GetARSegment(segment);
                                // Edges rejected by GetARSegment are skipped here because the
                                // intersection test below needs an actual segment to examine.
                                if (autoRouteSegment == null)
                                {
                                    continue;
                                }
                                // Segments crossing a NAT track are dropped and reported, except
                                // those that ARSegmentIntersectsWithNATTracks keeps because they
                                // link to a track.
                                if (ARSegmentIntersectsWithNATTracks(autoRouteSegment, AutorouteStartData))
                                {
                                    if (AutorouteShared.RaiseActionEvents)
                                    {
                                        Autoroute_Action?.Invoke(string.Format("AutorouteSegment: {0} intersects with NAT Track", autoRouteSegment.Id));
                                    }
                                    continue;
                                }
                                AddAutorouteSegment(autorouteSegments, autoRouteSegment);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// Check if candidate AutorouteSegment intersects with a NAT track based on various conditions.
        /// In cases where the segment intersects with NAT Track true is returned to skip adding the autoroute segment.
        /// </summary>
        /// <param name="ARSegment"></param>
        /// <param name="AutorouteStartData"></param>
        /// <returns></returns>
        private bool ARSegmentIntersectsWithNATTracks(clsAutoRouteSegment ARSegment, clsAutorouteStartData AutorouteStartData)
        {
            // Starts false, so when neither UseNATTracks nor UseOppositeNATTracks is set every
            // segment is kept.
            bool isIntersecting = false;
            try
            {
                // UseNATTracks takes precedence; UseOppositeNATTracks is looked at only when
                // UseNATTracks is false.
                if (AutorouteStartData.UseNATTracks)
                {
                    if (AutorouteSegmentsFactory.DoesNATTrackIntersectWithARSegment(AutorouteStartData, ARSegment))
                    {
                        // An intersecting segment is still kept when AutorouteSegmentsFactory
                        // reports that it connects with a NAT track or joins the first or last NAT
                        // track.
                        if (AutorouteSegmentsFactory.DoesARSegmentConnectWithNATTrack(AutorouteStartData, ARSegment) || AutorouteSegmentsFactory.DoesARSegmentJoinFirstOrLastNATTrack(AutorouteStartData, ARSegment))
                        {
                            //Dont remove this ARSegment - needed to join NAT-track with airway network
                            isIntersecting = false;
                        }
                        else
                        {
                            isIntersecting = true;
                        }
                    }
                    else
                    {
                        isIntersecting = false;
                    }
                }
                //If NAT Tracks is called to be opposite then remove any ARsegments (DCT routes) that intersect with a NAT Track.
                else if (AutorouteStartData.UseOppositeNATTracks)
                {
                    // With opposite tracks, any intersection removes the segment; this branch has
                    // no exception for segments that connect to a track.
                    if (AutorouteSegmentsFactory.DoesOppositeNATTrackIntersectWithDCTSegment(AutorouteStartData, ARSegment))
                    {
                        isIntersecting = true;
                    }
                    else
                    {
                        isIntersecting = false;
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return isIntersecting;
        }

        /// <summary>
        /// Check if BI, BG or LPPO FIRs are ADEP or DEST
        /// </summary>
        /// <param name="AutorouteStartData"></param>
        private bool AdepOrDestInBGOrBIOrLPPO(clsAutorouteStartData AutorouteStartData)
        {
            try
            {
                // Plain prefix test on the FIR strings, ADEP first and then DEST. BG and BI match
                // any FIR beginning with those two letters, while LPPO needs all four characters.
                // Example: a DEST FIR of BIXX returns true even if ADEP's FIR matches nothing.
                if(AutorouteStartData.ADEP.FIR.StartsWith("BG") ||
                    AutorouteStartData.ADEP.FIR.StartsWith("BI") ||
                    AutorouteStartData.ADEP.FIR.StartsWith("LPPO"))
                {
                    return true;
                }
                else if(AutorouteStartData.DEST.FIR.StartsWith("BG") ||
                    AutorouteStartData.DEST.FIR.StartsWith("BI") ||
                    AutorouteStartData.DEST.FIR.StartsWith("LPPO"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// Create autoroutesegments based on APT DCT segments
        /// </summary>
        /// <param name="autorouteSegments"></param>
        /// <param name="FIR"></param>
        public void CreateAPTDCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType, string FIR)
        {
            // APT edges are loaded only when ADEP's or DEST's Id starts with the first two
            // characters of the FIR, and then only edges touching those airports are kept.
            bool LoadAPTDCTOk;
            string APTStartID;
            List<SelnoTix.NavigationDatabase.Entity.DCTEdge> dctSegments = null;

            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                // The first two characters of the FIR code serve as the airport Id prefix, and a
                // shorter FIR code is used whole. Example: FIR ABCD gives AB, so an ADEP of ABXY
                // qualifies and ACXY does not. A null FIR throws here.
                if (FIR.Length >= 2)
                {
                    APTStartID = FIR.Substring(0, 2);
                }
                else
                {
                    APTStartID = FIR;
                }
                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("APTStartID:  " + APTStartID);
                }
                LoadAPTDCTOk = false;

                // ADEP and DEST and their Ids must be non-null at this point; otherwise StartsWith
                // throws and the exception is rewrapped.
                if (AutorouteStartData.ADEP.Id.StartsWith(APTStartID) || AutorouteStartData.DEST.Id.StartsWith(APTStartID))
                {
                    LoadAPTDCTOk = true;
                    if (AutorouteShared.RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("LoadAPTDCTOk: True");
                    }
                }

                if (LoadAPTDCTOk)
                {
                    if (AutorouteShared.RaiseActionEvents)
                    {
                        Autoroute_Action?.Invoke("Creating autoroutesegments from " + FIR + "APT DCT Tracks");
                    }

                    // Both airports match the prefix: keep edges that leave ADEP or arrive at
                    // DEST; either condition is enough.
                    if (AutorouteStartData.ADEP.Id.StartsWith(APTStartID) && AutorouteStartData.DEST.Id.StartsWith(APTStartID))
                    {
                        if (AutorouteShared.RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("ADEP AND DEST starts with: " + APTStartID);

                        }
                        dctSegments = GetDCTSegmentsWithinLimits(dctType, AutorouteStartData).Where(d =>
                          (d.FromAirport != null && (d.FromAirport.Identifier ?? "") == (AutorouteStartData.ADEP.Id ?? ""))
                        || (d.ToAirport != null && (d.ToAirport.Identifier ?? "") == (AutorouteStartData.DEST.Id ?? ""))
                            ).ToList();
                    }
                    else if (AutorouteStartData.ADEP.Id.StartsWith(APTStartID))
                    {
                        if (AutorouteShared.RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("ADEP starts with: " + APTStartID);

                        }
                        dctSegments = GetDCTSegmentsWithinLimits(dctType, AutorouteStartData).Where(d =>
                         (d.FromAirport != null && (d.FromAirport.Identifier ?? "") == (AutorouteStartData.ADEP.Id ?? ""))
                            ).ToList();
                    }
                    else if (AutorouteStartData.DEST.Id.StartsWith(APTStartID))
                    {
                        if (AutorouteShared.RaiseActionEvents)
                        {
                            Autoroute_Action?.Invoke("DEST starts with: " + APTStartID);
                        }
                        dctSegments = GetDCTSegmentsWithinLimits(dctType, AutorouteStartData).Where(d =>
                         (d.ToAirport != null && (d.ToAirport.Identifier ?? "") == (AutorouteStartData.DEST.Id ?? ""))
                            ).ToList();
                    }

                    // The kept edges must also pass the flight level distance check before
                    // GetARSegment; APT and FIR edges get this check, while VOR, NAT and area
                    // edges do not.
                    if (dctSegments != null)
                    {
                        foreach (DCTEdge segment in dctSegments)
                        {
                            if (segment != null && CheckFlightlevelDistanceToDest(segment, AutorouteStartData))
                            {
                                clsAutoRouteSegment autoRouteSegment = GetARSegment(segment);
                                AddAutorouteSegment(autorouteSegments, autoRouteSegment);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Create autoroutesegments based on FIR DCT segments
        /// </summary>
        /// <param name="autorouteSegments"></param>
        /// <param name="FIR"></param>
        public void CreateFIRDCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType, string FIR)
        {
            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Creating autoroutesegments from " + FIR + "FIR DCT Tracks");
                }

                // FIR edges come from the type-wide query, so the FIR argument only changes the
                // progress message; each FIR in the type's FIRList repeats the same query, and the
                // repeated segments are dropped by Id.
                List<DCTEdge> dctEdges = GetDCTSegmentsWithinLimits(dctType, AutorouteStartData).ToList();
                if (dctEdges != null)
                {
                    foreach (DCTEdge segment in dctEdges)
                    {
                        if (segment != null && CheckFlightlevelDistanceToDest(segment, AutorouteStartData))
                        {
                            clsAutoRouteSegment autoRouteSegment = GetARSegment(segment);
                            AddAutorouteSegment(autorouteSegments, autoRouteSegment);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Check if flightlevel - distance to destination takes the candicate DCT segment below the lower flightlevel altitude limit
        /// </summary>
        /// <param name="dctSegment"></param>
        /// <param name="autorouteStartData"></param>
        /// <returns></returns>
        private bool CheckFlightlevelDistanceToDest(DCTEdge dctSegment, clsAutorouteStartData autorouteStartData)
        {
            //Checking if primary DCT type has been included in the Flightlevel - DistanceToDest check
            if (ShouldApplyFlightlevelDistanceToDestCheck(dctSegment))
            {
                // Rejects the edge when its end point is closer to DEST than Flightlevel × 0.2.
                // Example: Flightlevel 350 gives 70, so an edge ending 60 from DEST is rejected
                // and one ending 80 away passes this test. A missing position makes
                // CalculateDistance return 0, which fails this test whenever Flightlevel is
                // positive.
                if (CalculateDistance(dctSegment.To.Position, autorouteStartData.DEST.Position) < autorouteStartData.Flightlevel * 0.2)
                {
                    return false;
                }

                // Second test: the distance × 500 / 100, that is the distance × 5, must be at
                // least the edge's LowerFl. Example: 80 from DEST gives 400, so an edge with
                // LowerFl 450 is rejected and one with LowerFl 300 is kept.
                if (CalculateDistance(dctSegment.To.Position, autorouteStartData.DEST.Position) * 500 / 100 < dctSegment.LowerFl)
                {
                    return false;
                }
            }
            // Edges whose type has no FIR in the check list pass without either test.
            return true;
        }

        /// <summary>
        /// Checking if primary DCT type has been included in the Flightlevel - DistanceToDest check
        /// </summary>
        /// <param name="dctSegment"></param>
        /// <returns></returns>
        private bool ShouldApplyFlightlevelDistanceToDestCheck(DCTEdge dctSegment)
        {
            // The check applies when any FIR in the edge's own DCTType.FIRList qualifies,
            // regardless of which FIR the caller is looping over.
            if (dctSegment.DCTType.FIRList.Any(f => ShouldApplyFlightlevelDistanceToDestCheck(f)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if the fir has been included in the Flightlevel - DistanceToDest check
        /// </summary>
        /// <param name="firIcaoCode"></param>
        /// <returns></returns>
        private bool ShouldApplyFlightlevelDistanceToDestCheck(string firIcaoCode)
        {
            // Prefix match against the list, so FIR codes such as LIXX or LMXX qualify; a null FIR
            // code throws.
            if (GetFlightlevelDistanceToDestFirList().Any(f => firIcaoCode.StartsWith(f)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Cache for GetFlightlevelDistanceToDestFirList; null until the first call.
        /// </summary>
        List<string> FlightlevelDistanceToDestFirList;

        /// <summary>
        /// A list of FIR codes (Most likely country codes) that should be included in the Flightlevel - DistanceToDest check
        /// </summary>
        /// <returns></returns>
        private List<string> GetFlightlevelDistanceToDestFirList()
        {
            // Created on the first call and reused afterwards, so every later call returns the
            // same list instance and any change made to it affects all later checks.
            if (FlightlevelDistanceToDestFirList == null)
            {
                FlightlevelDistanceToDestFirList = new List<string>(new string[] { "LI", "LM" });
            }
            return FlightlevelDistanceToDestFirList;
        }

        private double CalculateDistance(ISphericalCoordinate fromPosition, clsPosition toPosition)
        {
            // The first two overloads convert whichever argument is an ISphericalCoordinate into a
            // clsPosition and forward to the clsPosition pair overload, which uses GCDistanceTo.
            // Any null argument yields 0 instead of an exception.
            if(fromPosition == null || toPosition == null)
            {
                return 0;
            }
            clsPosition pos = new clsPosition(fromPosition.Latitude, fromPosition.Longitude);
            return CalculateDistance(pos, toPosition);
        }

        private double CalculateDistance(clsPosition fromPosition, ISphericalCoordinate toPosition)
        {
            if (fromPosition == null || toPosition == null)
            {
                return 0;
            }
            clsPosition pos = new clsPosition(toPosition.Latitude, toPosition.Longitude);
            return CalculateDistance(fromPosition, pos);
        }

        private double CalculateDistance(clsPosition fromPosition, clsPosition toPosition)
        {
            if(fromPosition == null || toPosition == null)
            {
                return 0;
            }
            return fromPosition.GCDistanceTo(toPosition);
        }

        /// <summary>
        /// Create autoroutesegments based on VOR DCT segments
        /// </summary>
        /// <param name="autorouteSegments"></param>
        /// <param name="FIR"></param>
        public void CreateVORDCTAutorouteSegments(Dictionary<string, clsAutoRouteSegment> autorouteSegments, DCTSegmentType dctType, string FIR)
        {
            try
            {
                if (AutorouteStartData.Cancelled)
                {
                    return;
                }
                if (AutorouteShared.RaiseActionEvents)
                {
                    Autoroute_Action?.Invoke("Creating autoroutesegments from " + FIR + "VOR DCT Tracks");
                }

                // VOR edges get only the GetARSegment filter; as with FIR types, the FIR argument
                // only changes the progress message.
                List<DCTEdge> dctEdges = GetDCTSegmentsWithinLimits(dctType, AutorouteStartData).ToList();
                if (dctEdges != null)
                {
                    foreach (DCTEdge segment in dctEdges)
                    {
                        if (segment != null)
                        {
                            clsAutoRouteSegment autoRouteSegment = GetARSegment(segment);
                            AddAutorouteSegment(autorouteSegments, autoRouteSegment);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Returns a new AutorouteSegment to add to list of segments if segment is within limits
        /// If no segment can be created null is returned
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        private clsAutoRouteSegment GetARSegment(DCTEdge segment)
        {
            // Reads the From and To positions directly, so an edge with a null From, To or
            // Position throws here.
            clsPosition sloc1 = new clsPosition(segment.From.Position.Latitude, segment.From.Position.Longitude);
            clsPosition sloc2 = new clsPosition(segment.To.Position.Latitude, segment.To.Position.Longitude);

            // First filter: AutorouteNAVDataHelper.IsSegmentWithinLimits must accept the two end
            // positions against the run's start data, or the edge yields null.
            if (!AutorouteNAVDataHelper.IsSegmentWithinLimits(AutorouteStartData, sloc1, sloc2))
            {
                return null;
            }

            // Builds a window of AutorouteMaxCourseDiff either side of the course from the segment
            // start to DEST: maxCourse receives course − 60 and minCourse course + 60. Example:
            // course 90 gives 30 and 150; course 350 gives 290 and 410, as the values are not
            // wrapped into 0–360 here.
            double maxCourse = sloc1.CourseTo(AutorouteStartData.DEST.Position) - AutorouteMaxCourseDiff;
            double minCourse = sloc1.CourseTo(AutorouteStartData.DEST.Position) + AutorouteMaxCourseDiff;

            // CourseBetweenMinMax judges the course from sloc1 to sloc2 against that window. A
            // true result builds the segment from the edge's original From and To points at the
            // run's flight levels; false returns null.
            if (sloc1.CourseBetweenMinMax(sloc2, maxCourse, minCourse))
            {
                clsAutoRouteSegment autoRouteSegment = CreateDCTAutorouteSegment(segment.From, segment.To, AutorouteStartData.Flightlevel, AutorouteStartData.ATCFlightlevel);
                return autoRouteSegment;
            }

            return null;
        }


        #region test creation of dct segment between point and closest point

        public Dictionary<string, clsAutoRouteSegment> CreateShortDistanceDCTAutorouteSegments()
        {
            // Separate entry point from CreateDCTAutorouteSegments; it returns an empty dictionary
            // unless start data, departure points and arrival points are all present.
            Dictionary<string, clsAutoRouteSegment> autorouteSegments = new Dictionary<string, clsAutoRouteSegment>();

            if (AutorouteStartData == null || AutorouteStartData.FromItemList == null || !AutorouteStartData.FromItemList.Any())
                return autorouteSegments;

            if (AutorouteStartData.ArrPoints == null || !AutorouteStartData.ArrPoints.Any())
                return autorouteSegments;

            // Runs only when some departure lies at most 50 from some arrival point by
            // GCDistanceTo. Example: a shortest distance of 30 proceeds, 70 returns the empty
            // dictionary. If no pair has positions the helper returns -1, which is not above 50,
            // so processing continues.
            if (GetShortestDepArrPointDistance(AutorouteStartData.FromItemList, AutorouteStartData.ArrPoints) > 50)
                return autorouteSegments;

            foreach (AutorouteDeparturePoint depItem in AutorouteStartData.FromItemList)
            {
                // Departure entries without a point are skipped.
                if (depItem == null || depItem.Point == null)
                    continue;

                // Every departure point is paired with the closest waypoint found for every
                // arrival point, so 2 departures and 3 arrival points give up to 6 segments before
                // Id deduplication.
                foreach (KeyValuePair<string, clsPosition> arrPoint in AutorouteStartData.ArrPoints)
                {
                    if (string.IsNullOrEmpty(arrPoint.Key) || arrPoint.Value == null)
                        continue;

                    // Looks the waypoint up by the arrival identifier and position; a null result
                    // skips only this pair.
                    IPoint closetsArrItem = FindClosestWaypoint(arrPoint.Key, arrPoint.Value);
                    if (closetsArrItem == null)
                        continue;

                    clsAutoRouteSegment autorouteSegment = CreateDCTAutorouteSegment(depItem.Point, closetsArrItem,
                        AutorouteStartData.Flightlevel, AutorouteStartData.ATCFlightlevel);

                    // Same first-wins rule as AddAutorouteSegment; these segments get no limit or
                    // course filter, and cancellation is not checked in this method.
                    if (!autorouteSegments.ContainsKey(autorouteSegment.Id))
                    {
                        autorouteSegments.Add(autorouteSegment.Id, autorouteSegment);
                    }
                }
            }

            return autorouteSegments;
        }

        /// <summary>
        /// This method should work on deciding the arrival point that it should search from
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private IPoint FindClosestWaypoint(string identifier, clsPosition position)
        {
            // Delegates to the NAV data helper with the identifier, the position and a third
            // argument of true.
            return AutorouteNAVDataHelperInstance.NAVDataHelperInstance.FindClosestWaypoint(identifier, position, true);
        }

        

        /// <summary>
        /// Returns the smallest GCDistanceTo distance over every departure and arrival pair with
        /// non-null positions, or -1 when either collection is empty or no pair has positions. The
        /// shortestDistance &lt; 0 test lets the first real distance replace the -1 start value.
        /// </summary>
        private double GetShortestDepArrPointDistance(List<AutorouteDeparturePoint> depPointList, Dictionary<string, clsPosition> arrPointList)
        {
            if (depPointList == null || !depPointList.Any() ||
                arrPointList == null || !arrPointList.Any())
                return -1;

            //error return value -1
            double shortestDistance = -1;

            foreach (AutorouteDeparturePoint d in depPointList)
            {
                // Departures without a position are skipped.
                if (d.Position == null)
                    continue;

                foreach (clsPosition a in arrPointList.Values)
                {
                    // Arrival entries with a null position are skipped.
                    if (a == null)
                        continue;

                    double distance = d.Position.GCDistanceTo(a);
                    if (shortestDistance < 0 || distance < shortestDistance)
                        shortestDistance = distance;

                }
            }

            return shortestDistance;
        }

        #endregion

        /// <summary>
        /// Creates a dct autorouteSegment between two points
        /// </summary>
        /// <param name="fromItem"></param>
        /// <param name="toItem"></param>
        /// <param name="flightlevel"></param>
        /// <param name="atcFlightlevel"></param>
        /// <returns></returns>
        public clsAutoRouteSegment CreateDCTAutorouteSegment(IPoint fromItem, IPoint toItem, int flightlevel, int atcFlightlevel)
        {
            // Every segment this class creates is built here with type DCT and the run's
            // CalcMethod; Shape is filled at once from GetSqlGeographyShape, so each segment
            // carries its geometry when added to a dictionary.
            clsAutoRouteSegment autorouteSegment = new clsAutoRouteSegment(fromItem, toItem, AutorouteStartData.CalcMethod,
                flightlevel, atcFlightlevel, ASType.DCT);

            autorouteSegment.Shape = autorouteSegment.GetSqlGeographyShape();

            return autorouteSegment;
        }

        #region

        //This method is used to check if the aircraft is going westbound in the AORRA
        public static bool CheckAORRAWestbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsWestbound;
            bool LatitudeOk;
            try
            {
                IsWestbound = false;
                LatitudeOk = false;

                // All four of ADEP, DEST and their positions must be present; otherwise the answer
                // is false. A null AutorouteStartData itself throws and is rewrapped below.
                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // AORRA needs only one airport below latitude 30 (OR); CARSAM and IORRA need
                    // both.
                    if (AutorouteStartData.ADEP.Position.Latitude < 30 || AutorouteStartData.DEST.Position.Latitude < 30)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // Westbound here means crossing longitude -30 from east to west: ADEP east
                        // of -30 and DEST west of it. Example: ADEP -10 and DEST -60 return true;
                        // a DEST at exactly -30 returns false because the comparisons are strict.
                        if (AutorouteStartData.ADEP.Position.Longitude > -30 && AutorouteStartData.DEST.Position.Longitude < -30)
                        {
                            IsWestbound = true;
                        }
                    }
                }
                return IsWestbound;
            }
            catch (Exception ex)
            {
                // Unlike the instance creators, the static checks keep the original exception as
                // InnerException under a short label.
                throw new Exception("clsAutoRoute - CheckAORRAWestbound", ex);
            }
        }

        //This method is used to check if the aircraft is going eastbound in the AORRA
        public static bool CheckAORRAEastbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsEastBound;
            bool LatitudeOk;

            try
            {
                IsEastBound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Same OR latitude rule as the westbound AORRA test: one airport below 30 is
                    // enough.
                    if (AutorouteStartData.ADEP.Position.Latitude < 30 || AutorouteStartData.DEST.Position.Latitude < 30)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // Mirror of the westbound test: ADEP west of -30 and DEST east of it, for
                        // example ADEP -60 and DEST -10.
                        if (AutorouteStartData.ADEP.Position.Longitude < -30 && AutorouteStartData.DEST.Position.Longitude > -30)
                        {
                            IsEastBound = true;
                        }
                    }
                }
                return IsEastBound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckAORRAEastbound", ex);
            }
        }

        //This method is used to check if the aircraft is going westbound in the CARSAM
        public static bool CheckCARSAMWestbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsWestbound;
            bool LatitudeOk;

            try
            {
                IsWestbound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both latitudes must be below 30 (AND); for example an ADEP at 35 fails even
                    // when DEST is at 10.
                    if (AutorouteStartData.ADEP.Position.Latitude < 30 && AutorouteStartData.DEST.Position.Latitude < 30)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // Same crossing of longitude -30 from east to west as the AORRA westbound
                        // test.
                        if (AutorouteStartData.ADEP.Position.Longitude > -30 && AutorouteStartData.DEST.Position.Longitude < -30)
                        {
                            IsWestbound = true;
                        }
                    }
                }
                return IsWestbound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckCARSAMWestbound", ex);
            }
        }

        //This method is used to check if the aircraft is going eastbound in the CARSAM
        public static bool CheckCARSAMEastbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsEastBound;
            bool LatitudeOk;

            try
            {
                IsEastBound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both airports below latitude 30, as in the westbound CARSAM test.
                    if (AutorouteStartData.ADEP.Position.Latitude < 30 && AutorouteStartData.DEST.Position.Latitude < 30)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // ADEP west of -30 and DEST east of it, for example ADEP -60 and DEST -10.
                        if (AutorouteStartData.ADEP.Position.Longitude < -30 && AutorouteStartData.DEST.Position.Longitude > -30)
                        {
                            IsEastBound = true;
                        }
                    }
                }
                return IsEastBound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckCARSAMEastbound", ex);
            }
        }

        //This method is used to check if the aircraft is going westbound in the IORRA
        public static bool CheckIORRAWestbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsWestbound;
            bool LatitudeOk;

            try
            {
                IsWestbound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both airports must be below latitude 30.
                    if (AutorouteStartData.ADEP.Position.Latitude < 30 && AutorouteStartData.DEST.Position.Latitude < 30)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // Crossing longitude 80 westward: ADEP east of 80 and DEST west of it.
                        // Example: ADEP 100 and DEST 55 return true; either value at exactly 80
                        // returns false.
                        if (AutorouteStartData.ADEP.Position.Longitude > 80 && AutorouteStartData.DEST.Position.Longitude < 80)
                        {
                            IsWestbound = true;
                        }
                    }
                }
                return IsWestbound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckIORRAWestbound", ex);
            }
        }

        //This method is used to check if the aircraft is going eastbound in the IORRA
        public static bool CheckIORRAEastbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsEastBound;
            bool LatitudeOk;

            try
            {
                IsEastBound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both airports must be below latitude 30, as in the westbound IORRA test.
                    if (AutorouteStartData.ADEP.Position.Latitude < 30 && AutorouteStartData.DEST.Position.Latitude < 30)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // ADEP west of 80 and DEST east of it, for example ADEP 55 and DEST 100.
                        if (AutorouteStartData.ADEP.Position.Longitude < 80 && AutorouteStartData.DEST.Position.Longitude > 80)
                        {
                            IsEastBound = true;
                        }
                    }
                }
                return IsEastBound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckIORRAEastbound", ex);
            }
        }

        //This method is used to check if the aircraft is going westbound in the NPAC
        public static bool CheckNPACWestbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsWestbound;
            bool LatitudeOk;

            try
            {
                IsWestbound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both airports must lie strictly north of the equator.
                    if (AutorouteStartData.ADEP.Position.Latitude > 0 && AutorouteStartData.DEST.Position.Latitude > 0)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // True when both longitudes are positive and ADEP's is smaller than
                        // DEST's, or when ADEP's is positive and DEST's negative. Examples: ADEP
                        // 120 and DEST 140 give true; ADEP 140 and DEST -150 give true; ADEP -150
                        // and DEST 140 give false.
                        if ((AutorouteStartData.ADEP.Position.Longitude > 0 && AutorouteStartData.DEST.Position.Longitude > 0 &&
                          AutorouteStartData.ADEP.Position.Longitude < AutorouteStartData.DEST.Position.Longitude)
                          || (AutorouteStartData.ADEP.Position.Longitude > 0 && AutorouteStartData.DEST.Position.Longitude < 0))
                        {
                            IsWestbound = true;
                        }
                    }
                }
                return IsWestbound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckNPACWestbound", ex);
            }
        }

        //This method is used to check if the aircraft is going eastbound in the NPAC
        public static bool CheckNPACEastbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsEastBound;
            bool LatitudeOk;

            try
            {
                IsEastBound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both airports strictly north of the equator, as in the westbound NPAC test.
                    if (AutorouteStartData.ADEP.Position.Latitude > 0 && AutorouteStartData.DEST.Position.Latitude > 0)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // True when both longitudes are positive and ADEP's is larger, or when
                        // ADEP's is negative and DEST's positive. Examples: ADEP 140 and DEST 120
                        // give true; ADEP -150 and DEST 140 give true. A pair with both longitudes
                        // negative matches neither NPAC test.
                        if ((AutorouteStartData.ADEP.Position.Longitude > 0 && AutorouteStartData.DEST.Position.Longitude > 0 &&
                           AutorouteStartData.ADEP.Position.Longitude > AutorouteStartData.DEST.Position.Longitude)
                           || (AutorouteStartData.ADEP.Position.Longitude < 0 && AutorouteStartData.DEST.Position.Longitude > 0))
                        {
                            IsEastBound = true;
                        }
                    }
                }
                return IsEastBound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckNPACEastbound", ex);
            }
        }

        //This method is used to check if the aircraft is going westbound in the SPAC
        public static bool CheckSPACWestbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsWestbound;
            bool LatitudeOk;

            try
            {
                IsWestbound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both airports must be below latitude 30.
                    if (AutorouteStartData.ADEP.Position.Latitude < 30 && AutorouteStartData.DEST.Position.Latitude < 30)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // True when both longitudes are positive and ADEP's is larger, or when
                        // ADEP's is positive and DEST's negative. Example: ADEP 150 and DEST 120
                        // give true, as do ADEP 150 and DEST -170.
                        if ((AutorouteStartData.ADEP.Position.Longitude > 0 && AutorouteStartData.DEST.Position.Longitude > 0 &&
                          AutorouteStartData.ADEP.Position.Longitude > AutorouteStartData.DEST.Position.Longitude)
                          || (AutorouteStartData.ADEP.Position.Longitude > 0 && AutorouteStartData.DEST.Position.Longitude < 0))
                        {
                            IsWestbound = true;
                        }
                    }
                }
                return IsWestbound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckSPACWestbound", ex);
            }
        }

        //This method is used to check if the aircraft is going eastbound in the SPAC
        public static bool CheckSPACEastbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsEastBound;
            bool LatitudeOk;

            try
            {
                IsEastBound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both airports below latitude 30, as in the westbound SPAC test.
                    if (AutorouteStartData.ADEP.Position.Latitude < 30 && AutorouteStartData.DEST.Position.Latitude < 30)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // True when both longitudes are positive and ADEP's is smaller, or when
                        // ADEP's is negative and DEST's positive. Example: ADEP 120 and DEST 150
                        // give true, while ADEP 150 and DEST -170 give false here.
                        if ((AutorouteStartData.ADEP.Position.Longitude > 0 && AutorouteStartData.DEST.Position.Longitude > 0 &&
                           AutorouteStartData.ADEP.Position.Longitude < AutorouteStartData.DEST.Position.Longitude)
                          || (AutorouteStartData.ADEP.Position.Longitude < 0 && AutorouteStartData.DEST.Position.Longitude > 0))
                        {
                            IsEastBound = true;
                        }
                    }
                }
                return IsEastBound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckSPACEastbound", ex);
            }
        }

        //This method is used to check if the aircraft is going westbound in the CANADA
        public static bool CheckCANADAWestbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsWestbound;
            bool LatitudeOk;

            try
            {
                IsWestbound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both airports must lie strictly north of the equator.
                    if (AutorouteStartData.ADEP.Position.Latitude > 0 && AutorouteStartData.DEST.Position.Latitude > 0)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // First case: ADEP in the western hemisphere and DEST in the eastern one,
                        // accepted only when ADEP lies strictly between -180 and -90. Example:
                        // ADEP -120 with DEST 140 gives true; ADEP -60 with DEST 140 gives false,
                        // and because this branch was entered the second case is not tried.
                        if (AutorouteStartData.ADEP.Position.Longitude < 0 && AutorouteStartData.DEST.Position.Longitude > 0)
                        {
                            if (AutorouteStartData.ADEP.Position.Longitude > -180 && AutorouteStartData.ADEP.Position.Longitude < -90)
                            {
                                IsWestbound = true;
                            }
                        }
                        else if (AutorouteStartData.ADEP.Position.Longitude < 0 && AutorouteStartData.DEST.Position.Longitude < 0 &&
                          AutorouteStartData.ADEP.Position.Longitude > AutorouteStartData.DEST.Position.Longitude)
                        {
                            // Second case: both longitudes negative and ADEP east of DEST, for
                            // example ADEP -75 and DEST -120.
                            IsWestbound = true;
                        }
                    }
                }
                return IsWestbound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckCANADAWestbound", ex);
            }
        }

        //This method is used to check if the aircraft is going eastbound in the CANADA
        public static bool CheckCANADAEastbound(clsAutorouteStartData AutorouteStartData)
        {
            bool IsEastBound;
            bool LatitudeOk;

            try
            {
                IsEastBound = false;
                LatitudeOk = false;

                if (AutorouteStartData.ADEP != null && AutorouteStartData.ADEP.Position != null &&
                    AutorouteStartData.DEST != null && AutorouteStartData.DEST.Position != null)
                {
                    // Both airports strictly north of the equator, as in the westbound CANADA
                    // test.
                    if (AutorouteStartData.ADEP.Position.Latitude > 0 && AutorouteStartData.DEST.Position.Latitude > 0)
                    {
                        LatitudeOk = true;
                    }

                    if (LatitudeOk)
                    {
                        // Mirror of the westbound test with the roles swapped: ADEP in the eastern
                        // hemisphere and DEST in the western one, accepted only when DEST lies
                        // strictly between -180 and -90. Example: ADEP 140 with DEST -120 gives
                        // true; DEST -60 gives false without trying the second case.
                        if (AutorouteStartData.DEST.Position.Longitude < 0 && AutorouteStartData.ADEP.Position.Longitude > 0)
                        {
                            if (AutorouteStartData.DEST.Position.Longitude > -180 && AutorouteStartData.DEST.Position.Longitude < -90)
                            {
                                IsEastBound = true;
                            }
                        }
                        else if (AutorouteStartData.DEST.Position.Longitude < 0 && AutorouteStartData.ADEP.Position.Longitude < 0 &&
                          AutorouteStartData.DEST.Position.Longitude > AutorouteStartData.ADEP.Position.Longitude)
                        {
                            // Second case: both longitudes negative and DEST east of ADEP, for
                            // example ADEP -120 and DEST -75.
                            IsEastBound = true;
                        }
                    }
                }
                return IsEastBound;
            }
            catch (Exception ex)
            {
                throw new Exception("clsAutoRoute - CheckCANADAWestbound", ex);
            }
        }
        #endregion
    }
}
