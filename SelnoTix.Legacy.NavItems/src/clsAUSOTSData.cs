/*
 * Parses one AUSOTS track message into a track object and its route sub-objects. The string
 * constructor keeps the raw text in Body and hands it to Initialize. Initialize reads four
 * space-separated header fields (track id, version, valid-from, valid-to) and then splits the rest
 * into tokens. Tokens before the first RTS/ marker become AUSOTSPoints. An RTS/ token, or a later
 * token carrying a line break, starts a new clsAUSOTSData route, and the tokens after it are
 * appended to that route. FirstPoint and LastPoint read the two ends of AUSOTSPoints.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Legacy.NavItems
{
    public class clsAUSOTSData
    {
        #region Private Members

        private string _Id = null;
        private string _TrackId = null;
        private string _Version = null;
        private string _ValidFrom = null;
        private string _ValidTo = null;
        private string _Body = null;

        private List<clsAUSOTSPoint> _AUSOTSPoints = new List<clsAUSOTSPoint>();
        /// <summary>
        /// Holds the route sub-objects found after RTS/ markers. Initialize appends to this list
        /// without clearing it, so a second Initialize call on the same object adds more routes
        /// while AUSOTSPoints is replaced.
        /// </summary>
        private List<clsAUSOTSData> _rts = new List<clsAUSOTSData>();


        #endregion

        #region Properties

        public string ID
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        public List<clsAUSOTSPoint> AUSOTSPoints
        {
            get
            {
                return _AUSOTSPoints;
            }
            set
            {
                _AUSOTSPoints = value;
            }
        }

        public string TrackId
        {
            get
            {
                return _TrackId;
            }
            set
            {
                _TrackId = value;
            }
        }
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }
        public string ValidFrom
        {
            get
            {
                return _ValidFrom;
            }
            set
            {
                _ValidFrom = value;
            }
        }
        public string ValidTo
        {
            get
            {
                return _ValidTo;
            }
            set
            {
                _ValidTo = value;
            }
        }
        public string Body
        {
            get
            {
                return _Body;
            }
            set
            {
                _Body = value;
            }
        }

        public List<clsAUSOTSData> Rts
        {
            get
            {
                return _rts;
            }
            set
            {
                _rts = value;
            }
        }

        public IPoint StartPoint { get; set; }
        #endregion

        #region AUSOTSPoint
        /// <summary>
        /// One named point of a track or route. The parser fills only ID from the token text;
        /// Position and FIR stay unset until a caller sets them.
        /// </summary>
        public class clsAUSOTSPoint
        {
            #region Private Members
            private string _Id = null;
            private clsPosition _Position;

            #endregion

            #region Properties
            public string ID
            {
                get
                {
                    return _Id;
                }
                set
                {
                    _Id = value;
                }
            }

            public clsPosition Position
            {
                get
                {
                    return _Position;
                }
                set
                {
                    _Position = value;
                }
            }

            public string FIR { get; set; }
            #endregion

            #region Constructor
            public clsAUSOTSPoint()
            {

            }

            public clsAUSOTSPoint(string Id)
                : this()
            {
                this.ID = Id;
            }

            public clsAUSOTSPoint(string Id, clsPosition Position)
                : this()
            {
                this.ID = Id;
                this.Position = Position;
            }
            #endregion
        }
        #endregion

        #region Constructor
        public clsAUSOTSData()
        {
        }

        public clsAUSOTSData(string s)
            : this()
        {
            this.Body = s;
            this.Initialize(s);
        }
        #endregion

        #region Functions
        public void Initialize(string s)
        {
            try
            {
                // Removes the message prefix wherever it occurs; each header field is then the
                // text up to the next space. Trace: "(TDM TRK A 1 X Y P1 P2" gives TrackId "A", ID
                // "AUSOTS TRACK A", Version "1", ValidFrom "20X", ValidTo "20Y" and points P1, P2.
                string trs = s.Replace("(TDM TRK ", "").Trim();
                int i = trs.IndexOf(" ");
                // When a header field has no space after it, the method returns here or at the
                // matching checks below. That field and all later ones stay null, and AUSOTSPoints
                // keeps its previous contents.
                if (i < 0)
                    return;
                _TrackId = trs.Substring(0, i);
                _Id = "AUSOTS TRACK " + _TrackId;

                trs = trs.Substring(i).Trim();
                i = trs.IndexOf(" ");
                if (i < 0)
                    return;

                _Version = trs.Substring(0, i);
                trs = trs.Substring(i).Trim();
                i = trs.IndexOf(" ");
                if (i < 0)
                    return;

                _ValidFrom = trs.Substring(0, i);
                // An AMDT token in this position is skipped, and the token after it becomes
                // valid-from. The comparison ignores case.
                if (_ValidFrom.ToUpper() == "AMDT")
                {
                    trs = trs.Substring(i).Trim();
                    i = trs.IndexOf(" ");
                    _ValidFrom = trs.Substring(0, i);
                }
                // Both validity fields only get a literal "20" prefix, so "X" becomes "20X"; no
                // date parsing is done.
                _ValidFrom = "20" + _ValidFrom;

                trs = trs.Substring(i).Trim();
                i = trs.IndexOf(" ");
                if (i < 0)
                    return;

                _ValidTo = trs.Substring(0, i);
                _ValidTo = "20" + _ValidTo;
                trs = trs.Substring(i).Trim();
                i = trs.IndexOf(" ");

                // The leading space lets " NO TRACK " match at the very start of the remaining
                // text too. Such a message keeps its header but gets no points or routes.
                if ((" " + trs.ToUpperInvariant()).Contains(" NO TRACK "))
                    return;

                // Splitting on spaces only leaves line breaks inside tokens, which is what the
                // line-break branch below detects. Runs of spaces give empty tokens, which the
                // next check skips.
                string[] spl = trs.Split((char)' ');
                string prevspl = null;
                string prevnopf = "";

                List<clsAUSOTSPoint> trackPoints = new List<clsAUSOTSPoint>();
                clsAUSOTSData rt = null;
                int rtCnt = 1;

                foreach (string spl0 in spl)
                {
                    if (!string.IsNullOrEmpty(spl0.Trim()))
                    {
                        clsAUSOTSData.clsAUSOTSPoint tp;
                        // An RTS/ token starts a new route whose first point is the token without
                        // its prefix, so "RTS/P5" gives point "P5". Any route still in progress is
                        // replaced without being added to Rts; only the line-break branch and the
                        // end of the loop add routes. If RTS/ is the very first token, prevnopf
                        // stays null and later tokens still go to the main track.
                        if (spl0.Trim().ToUpper().StartsWith("RTS/"))
                        {
                            prevnopf = prevspl;
                            rt = new clsAUSOTSData();
                            rt.ID = this.ID + "-Rt " + rtCnt.ToString();
                            rtCnt++;
                            tp = new clsAUSOTSData.clsAUSOTSPoint(spl0.Replace("RTS/", "").Trim());
                            rt.AUSOTSPoints.Add(tp);
                        }
                        else if (spl0.Trim().ToUpper().StartsWith("RMK/"))
                        {
                            // RMK/ ends the point list, and every token after it is ignored.
                            break;
                        }
                        else
                        {
                            // Until an RTS/ marker with a token before it has been seen, each
                            // token is a point of the main track.
                            if (string.IsNullOrEmpty(prevnopf))
                            {
                                tp = new clsAUSOTSData.clsAUSOTSPoint(spl0.Trim());
                                trackPoints.Add(tp);

                            }
                            else if (spl0.IndexOf((char)'\n') >= 0 | spl0.IndexOf((char)'\r') > 0)
                            {
                                if (rt != null)
                                {
                                    if (rt.AUSOTSPoints.Count > 0)
                                        this.Rts.Add(rt);

                                    rt = new clsAUSOTSData();
                                    rt.ID = this.ID + "-Rt " + rtCnt.ToString();
                                    rtCnt++;
                                    tp = new clsAUSOTSData.clsAUSOTSPoint(spl0.Replace("\n", "").Replace("\r", "").Trim());
                                    rt.AUSOTSPoints.Add(tp);
                                }
                            }
                            else
                            {
                                tp = new clsAUSOTSData.clsAUSOTSPoint(spl0.Trim());
                                if (rt != null)
                                {
                                    rt.AUSOTSPoints.Add(tp);
                                }
                            }
                        }
                        prevspl = spl0;
                    }
                }

                // The last route is added under the same rule as in the line-break branch: only
                // when it has points.
                if (rt != null)
                {
                    if (rt.AUSOTSPoints.Count > 0)
                        this.Rts.Add(rt);
                }

                // The main track list is replaced rather than appended to, so points from an
                // earlier call are dropped.
                this.AUSOTSPoints = trackPoints;

            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAUSOTSData", ex);
            }
        }

        /// <summary>
        /// Throws the wrapped exception when AUSOTSPoints is empty, as after a NO TRACK message or
        /// one with no points.
        /// </summary>
        public clsAUSOTSPoint LastPoint()
        {
            try
            {
                return this.AUSOTSPoints[AUSOTSPoints.Count - 1];
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAUSOTSData", ex);
            }
        }

        public clsAUSOTSPoint FirstPoint()
        {
            try
            {
                return this.AUSOTSPoints[0];
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsAUSOTSData", ex);
            }
        }
        #endregion
    }
}
