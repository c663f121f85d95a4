/*
 * Gathers aircraft, flight and mass-and-balance figures for one flight and renders them into a
 * load sheet PDF. The constructor takes the flight specification and aircraft from the controller
 * and, when both exist, runs Init. Init fixes the output path, builds the text items, the mass
 * items and four load-distribution collections, and hands them with the image stream to a
 * LoadSheetPage. ExportToPdf later asks that page to write the file. Each mass value passes
 * through FormatMassValue, so figures appear as whole numbers in the aircraft type's weight unit,
 * or in pounds when no unit is known.
 */
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.FlightPlanning.Exceptions;
using SelnoTix.Foundation.ASPDFCreator;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Utility.ASUnits.ASMass;
using CErrorController;
using ConfigurationUtilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SelnoTix.FlightPlanning.LoadManifest
{
    class LoadSheetCreator
    {
        #region Fields
        private readonly EAircraft m_Aircraft;
        private readonly EFlightSpecification m_Flight;
        private readonly CFlightDataController m_FlightDataController;
        private readonly EFlightLog m_FlightLog;
        private readonly Stream m_ImageStream;
        /// <summary>
        /// Holds the aircraft type's weight unit, which GetZeroFuelCG uses to express a zero fuel
        /// amount. It stays unset when the aircraft is not an EAircraft.
        /// </summary>
        private readonly IMassUnit m_WeightUnit;
        private List<LoadSheetMassItem> m_MassItems;
        private string m_OutputFilePath;
        private List<LoadSheetBasicItem> m_TxtItems;
        /// <summary>
        /// Built once in Init and rendered by ExportToPdf; it stays null if Init did not run.
        /// </summary>
        private LoadSheetPage m_ceTePdfPage;
        /// <summary>
        /// Shared by all instances; within this class only ExportToPdf writes to it.
        /// </summary>
        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(LoadSheetCreator));
        /// <summary>
        /// Used by GetMassUnit as the display unit when the aircraft type supplies no weight unit.
        /// </summary>
        private static readonly IMassUnit s_DefaultMassUnit = new Pound();
        #endregion

        #region Constructor
        public LoadSheetCreator( CFlightDataController controller, EFlightLog flightLog, Stream imageStream )
        {
            try
            {
                m_ImageStream = imageStream;
                m_FlightDataController = controller;
                m_FlightLog = flightLog;

                // Init runs only when the controller has a flight specification and that flight
                // has an aircraft. Otherwise the output path, items and page keep their defaults
                // and no page is built.
                if( m_FlightDataController.FlightSpec != null )
                {
                    m_Flight = m_FlightDataController.FlightSpec;

                    if( m_Flight.Aircraft != null )
                    {
                        // The as-cast yields null for an aircraft that is not an EAircraft. In
                        // that case the weight unit stays unset and GetMassUnit falls back to
                        // pounds, but Init is still called.
                        m_Aircraft = m_Flight.Aircraft as EAircraft;

                        if( m_Aircraft != null )
                        {
                            m_WeightUnit = m_Aircraft.Type.WeightUnit;
                        }

                        Init();
                    }
                }
            }
            catch( Exception ex )
            {
                // Any failure during setup, including exceptions from Init and every helper it
                // calls, reaches the caller as an ASFlightPlanningException with the original
                // exception as its inner exception.
                throw new ASFlightPlanningException( "LoadSheedCreator failed", ex );
            }
        }
        #endregion

        #region Ce-TePDF Handling

        private void Init()
        {
            // The output path is set first because the page built below receives m_OutputFilePath.
            // SetOutputFilePath also records the same path on the controller's LoadSheetFilePath.
            SetOutputFilePath();
            InitializeBaseItems();
            InitializeMassItems();

            // The load distribution collections are built here, while the page is constructed, so
            // they reflect the aircraft states at construction time.
            m_ceTePdfPage = new LoadSheetPage( m_ImageStream, m_TxtItems, m_MassItems, GetLoadDistributionCollectionList() )
            {
                LisenceKey = string.Empty,
                OutputFilePath = m_OutputFilePath
            };

            // The layout version is read from the configuration of the controller's user, not the
            // flight's user.
            m_ceTePdfPage.LayoutVersion = ConfigurationHelper.GetConfiguration( m_FlightDataController.User ).DocumentLayouts.LoadSheetLayoutVersion;
        }

        /// <summary>
        ///this list has to be set because when texts, identified with the ItemId are initialized, 
        //    contentToAdding representing the text to be written in the pdf file, is initialized
        /// </summary>
        private void InitializeBaseItems()
        {
            m_TxtItems = new List<LoadSheetBasicItem>();
            m_TxtItems.Add( new LoadSheetBasicItem()
            {
                ItemID = "AcftID",
                ItemValue = m_Aircraft.Name + " " + m_Aircraft.Type.Model,
                UserFriendlyText = "Aircraft",
                Location = MBDocumentPart.BODY_GENERAL_INFORM
            } );

            m_TxtItems.Add( new LoadSheetBasicItem()
            {
                ItemID = "FlightID",
                ItemValue = m_Flight.FLTNumber,
                UserFriendlyText = "Flight Number",
                Location = MBDocumentPart.BODY_GENERAL_INFORM
            } );

            m_TxtItems.Add( new LoadSheetBasicItem()
            {
                ItemID = "DepApt",
                ItemValue = m_Flight.DepartureAirport.Identifier,
                UserFriendlyText = "Departure Airport",
                Location = MBDocumentPart.BODY_GENERAL_INFORM
            } );

            m_TxtItems.Add( new LoadSheetBasicItem()
            {
                ItemID = "DestApt",
                ItemValue = m_Flight.DestinationAirport.Identifier,
                UserFriendlyText = "Destination Airport",
                Location = MBDocumentPart.BODY_GENERAL_INFORM
            } );

            m_TxtItems.Add( new LoadSheetBasicItem()
            {
                ItemID = "STD",
                ItemValue = m_Flight.DepartureTime.ToString( "dd-MM-yyyy HH:mm" ),
                UserFriendlyText = "STD",
                Location = MBDocumentPart.BODY_GENERAL_INFORM
            } );

            // The commander's name is added twice. Under PIC it goes in the general-information
            // block, and under Commander it goes in the crew block. Both entries take their value
            // from GetPIC.
            m_TxtItems.Add( new LoadSheetBasicItem()
            {
                ItemID = "PIC",
                ItemValue = GetPIC(),
                UserFriendlyText = "Commander",
                Location = MBDocumentPart.BODY_GENERAL_INFORM
            } );

            m_TxtItems.Add( new LoadSheetBasicItem()
            {
                ItemID = "Commander",
                ItemValue = GetPIC(),
                UserFriendlyText = "Commander",
                Location = MBDocumentPart.BODY_CREW
            } );

            m_TxtItems.Add( new LoadSheetBasicItem()
            {
                ItemID = "Signature",
                ItemValue = "_______________________",
                UserFriendlyText = "Signature",
                Location = MBDocumentPart.BODY_CREW
            } );

            m_TxtItems.Add( new LoadSheetBasicItem()
            {
                ItemID = "Dispatcher",
                ItemValue = GetDispatcher(),
                UserFriendlyText = "Dispatcher",
                Location = MBDocumentPart.BODY_AUTHORIZATION
            } );
        }

        /// <summary>
        /// This list has to be set because when texts, identified with the ItemId are initialized, 
        //      LimitValue and ActualValue representing the text to be written in the pdf file, is initialized
        /// </summary>
        private void InitializeMassItems()
        {
            m_MassItems = new List<LoadSheetMassItem>();
            // The clone gives the dry operating row its weight and CG. Both values come from the
            // basic operating state and not from the loaded aircraft state.
            EAircraftState basicOperatingClonedAircraftState = m_FlightDataController.AircraftState.CreateBasicOperatingClone();

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "DOM",
                LimitValue = string.Empty,
                ActualValue = FormatMassValue( basicOperatingClonedAircraftState.CalculateTotalWeight() ).ToString(),
                CgValue = Math.Round( basicOperatingClonedAircraftState.CalculateCenterOfGravity().BaseValue, 2 ).ToString(),
                UserFriendlyText = "Dry Operating Mass",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "Load",
                LimitValue = FormatMassValue( m_FlightDataController.AircraftTrafficLoadLimit ).ToString(),
                ActualValue = FormatMassValue( m_FlightDataController.AircraftTrafficLoad ).ToString(),
                CgValue = string.Empty,
                UserFriendlyText = "Load",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "BalFuel",
                ActualValue = FormatMassValue( m_FlightDataController.AircraftTotalBallastFuel ).ToString(),
                LimitValue = string.Empty,
                CgValue = string.Empty,
                UserFriendlyText = "Ballast Fuel",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "ZFM",
                ActualValue = FormatMassValue( m_FlightDataController.AircraftZeroFuelMass ).ToString(),
                LimitValue = FormatMassValue( m_FlightDataController.AircraftZeroFuelMassLimit ).ToString(),
                CgValue = GetZeroFuelCG().ToString(),
                UserFriendlyText = "Zero Fuel Mass",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "Usable Fuel",
                ActualValue = FormatMassValue( m_FlightDataController.AircraftActualFuel ).ToString(),
                LimitValue = FormatMassValue( m_FlightDataController.AircraftState.Structure.FuelTankList.TotalFuelCapacity() ).ToString(),
                CgValue = string.Empty,
                UserFriendlyText = "Usable Fuel",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "RM",
                ActualValue = FormatMassValue( m_FlightDataController.AircraftRampMass ).ToString(),
                LimitValue = FormatMassValue( m_FlightDataController.AircraftRampMassLimit ).ToString(),
                CgValue = Math.Round( m_FlightLog.AircraftRampState.CalculateCenterOfGravity().BaseValue, 2 ).ToString(),
                UserFriendlyText = "Ramp Mass",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "Taxi",
                ActualValue = FormatMassValue( m_FlightDataController.AircraftTaxiFuel ).ToString(),
                LimitValue = string.Empty,
                CgValue = string.Empty,
                UserFriendlyText = "Taxi Fuel",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "TOM",
                ActualValue = FormatMassValue( m_FlightDataController.AircraftTakeOffMass ).ToString(),
                LimitValue = FormatMassValue( m_FlightDataController.TakeOffMassLimit ).ToString(),
                CgValue = Math.Round( m_FlightLog.AircraftTakeoffState.CalculateCenterOfGravity().BaseValue, 2 ).ToString(),
                UserFriendlyText = "Take-Off Mass",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "Trip",
                ActualValue = FormatMassValue( m_FlightDataController.AircraftTripFuel ).ToString(),
                LimitValue = string.Empty,
                CgValue = string.Empty,
                UserFriendlyText = "Trip Fuel",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );

            m_MassItems.Add( new LoadSheetMassItem()
            {
                ItemID = "LM",
                ActualValue = FormatMassValue( m_FlightDataController.AircraftLandingMass ).ToString(),
                LimitValue = FormatMassValue( m_FlightDataController.LandingMassLimit ).ToString(),
                CgValue = Math.Round( m_FlightLog.AircraftLandingState.CalculateCenterOfGravity().BaseValue, 2 ).ToString(),
                UserFriendlyText = "Landing Mass",
                LmcValue = string.Empty,
                CgLmcValue = string.Empty
            } );
        }

        /// <summary>
        /// No exception escapes this method. On failure the user sees an error message and the
        /// exception is logged as a warning, so a caller cannot tell from the call whether a file
        /// was written.
        /// </summary>
        public void ExportToPdf()
        {
            try
            {
                m_ceTePdfPage.ProcessDocumentCreation();
            }
            catch( Exception ex )
            {
                CInfoErrorController.Instance.SendMessage( CInfoErrorController.ErrorLevel.ERROR,
                                "Loadsheet creation failed. Please close all currently open PDF documents and try again" );
                s_Log.Warning( "Unkown error while creating load sheet PDF", ex );
            }
        }

        private List<LoadDistributionItemCollection> GetLoadDistributionCollectionList()
        {
            // The list order (crew, pax, cargo, fuel) matches the DisplayOrder values 0 to 3 that
            // each builder assigns.
            List<LoadDistributionItemCollection> LoadDistributionItemCollectionList = new List<LoadDistributionItemCollection>()
            {
                GetCrewCollection(),
                GetPaxCollection(),
                GetCargoCollection(),
                GetFuelTankCollection()
            };

            return LoadDistributionItemCollectionList;
        }

        private LoadDistributionItemCollection GetPaxCollection()
        {
            LoadDistributionItemCollection paxCollection = new LoadDistributionItemCollection();
            paxCollection.CollectionID = "PAX";
            paxCollection.AllItems = new List<LoadDistributionItem>();

            // Passenger data is read from the flight specification's aircraft state. The fuel
            // builder reads from the flight log instead.
            EStructure structureInstance = m_Flight.AircraftState.Structure as EStructure;
            int totalAmountOfPax = 0;

            if( structureInstance != null )
            {
                EPaxCompartmentList paxCompartmentList = structureInstance.PaxCompartmentList as EPaxCompartmentList;

                if( paxCompartmentList != null )
                {
                    foreach( EPaxCompartment currCompartment in paxCompartmentList )
                    {
                        paxCollection.AllItems.Add( new LoadDistributionItem()
                        {
                            ItemID = currCompartment.Specification.Identifier,
                            MassValue = FormatMassValue( currCompartment.calculateWeight() ).ToString(),
                            Amount = currCompartment.PaxLoad.OccupiedSeats().ToString( CultureInfo.InvariantCulture ),
                        } );

                        // The total counts occupied seats across compartments. Compartments with
                        // 12 and 8 occupied seats give a TotalAmount of "20", and no compartments
                        // give "0".
                        totalAmountOfPax += currCompartment.PaxLoad.OccupiedSeats();
                    }
                }
            }

            paxCollection.TotalAmount = totalAmountOfPax.ToString();

            // TotalMass is set only when the structure is an EStructure whose list is an
            // EPaxCompartmentList. Otherwise TotalMass keeps its default value.
            if( structureInstance != null && structureInstance.PaxCompartmentList is EPaxCompartmentList paxCompartmentListObj )
            {
                paxCollection.TotalMass = FormatMassValue( paxCompartmentListObj.TotalWeight ).ToString();
            }
    
            paxCollection.DisplayOrder = 1;

            return paxCollection;
        }

        private LoadDistributionItemCollection GetCrewCollection()
        {
            LoadDistributionItemCollection crewCollection = new LoadDistributionItemCollection();
            crewCollection.CollectionID = "CREW";
            crewCollection.AllItems = new List<LoadDistributionItem>();

            // Crew rows carry a mass but an empty Amount, because no head count is shown for crew.
            EStructure structureInstance = m_Flight.AircraftState.Structure as EStructure;

            if( structureInstance != null )
            {
                ECrewCompartmentList crewCompartmentList = structureInstance.CrewCompartmentList as ECrewCompartmentList;

                if( crewCompartmentList != null )
                {
                    foreach( ECrewCompartment currCompartment in crewCompartmentList )
                    {
                        crewCollection.AllItems.Add( new LoadDistributionItem()
                        {
                            ItemID = currCompartment.Specification.Identifier,
                            MassValue = FormatMassValue( currCompartment.calculateWeight() ).ToString(),
                            Amount = "",
                        } );
                    }
                }


                // TotalAmount is set to an empty string only inside this branch. If the structure
                // is not an EStructure, both totals keep their defaults.
                crewCollection.TotalAmount = "";

                if( crewCompartmentList != null )
                {
                    crewCollection.TotalMass = FormatMassValue( crewCompartmentList.TotalWeight ).ToString();
                }
                
            }

            crewCollection.DisplayOrder = 0;

            return crewCollection;
        }

        private LoadDistributionItemCollection GetFuelTankCollection()
        {
            LoadDistributionItemCollection fuelTankCollection = new LoadDistributionItemCollection();
            fuelTankCollection.CollectionID = "FUEL";
            fuelTankCollection.AllItems = new List<LoadDistributionItem>();

            // Fuel is read from the ramp state of the flight log given to the constructor.
            EStructure structrureInstance = m_FlightLog.AircraftRampState.Structure as EStructure;

            if( structrureInstance != null )
            {
                EFuelTankList fuelTankList = structrureInstance.FuelTankList as EFuelTankList;

                if( fuelTankList != null )
                {
                    foreach( EFuelTank currFuelTank in fuelTankList )
                    {
                        string itemId = currFuelTank.Specification.Identifier;
                        string massValue = FormatMassValue( currFuelTank.CurrentFuelAmount ).ToString();
                        string amount = "";

                        // A ballast tank gets " (Bal)" appended to its identifier, so tank X
                        // becomes "X (Bal)". Its Amount shows the ballast amount, while MassValue
                        // still shows the current fuel amount. Other tanks leave Amount empty.
                        if( currFuelTank.FuelTankSpecification.BallastTank )
                        {
                            itemId += " (Bal)";
                            amount = FormatMassValue( currFuelTank.CurrentBallastAmount ).ToString();
                        }

                        fuelTankCollection.AllItems.Add( new LoadDistributionItem()
                        {
                            ItemID = itemId,
                            MassValue = massValue,
                            Amount = amount
                        } );
                    }
                }
            }

            // The total is read again straight from the ramp structure's FuelTankList, independent
            // of the EStructure cast above. TotalMass is set only when that list is an
            // EFuelTankList.
            EFuelTankList structrireInstanceFuelTankList = m_FlightLog.AircraftRampState.Structure.FuelTankList as EFuelTankList;
            fuelTankCollection.TotalAmount = "";

            if( structrireInstanceFuelTankList != null )
            {
                fuelTankCollection.TotalMass = FormatMassValue( structrireInstanceFuelTankList.TotalFuelWeight() ).ToString();
            }

            fuelTankCollection.DisplayOrder = 3;

            return fuelTankCollection;
        }

        private LoadDistributionItemCollection GetCargoCollection()
        {
            LoadDistributionItemCollection cargoCollection = new LoadDistributionItemCollection();
            cargoCollection.CollectionID = "PAYLOAD";
            cargoCollection.AllItems = new List<LoadDistributionItem>();

            ECargoCompartmentList cargoCompartmentList = null;

            // The cargo source depends on the controller's own FlightLog, not on the m_FlightLog
            // field. When the controller has a flight log, its ramp state is used; otherwise the
            // flight specification's aircraft state is used.
            if( m_FlightDataController.FlightLog == null )
            {
                cargoCompartmentList = m_Flight.AircraftState.Structure.CargoCompartmentList as ECargoCompartmentList;
            }
            else
            {
                cargoCompartmentList = m_FlightDataController.FlightLog.AircraftRampState.Structure.CargoCompartmentList as ECargoCompartmentList;
            }

            if( cargoCompartmentList != null )
            {
                foreach( ECargoCompartment currCompartment in cargoCompartmentList )
                {
                    cargoCollection.AllItems.Add( new LoadDistributionItem()
                    {
                        ItemID = currCompartment.Specification.Identifier,
                        MassValue = FormatMassValue( currCompartment.calculateWeight() ).ToString(),
                        Amount = ""
                    } );
                }
            }

            cargoCollection.TotalAmount = "";

            if( cargoCompartmentList != null )
            {
                cargoCollection.TotalMass = FormatMassValue( cargoCompartmentList.TotalWeight ).ToString();
            }

            cargoCollection.DisplayOrder = 2;

            return cargoCollection;
        }

        private string GetPIC()
        {
            // Returns a single space when the controller has no PIC, so the item value is never
            // null.
            string pic = " ";

            if( m_FlightDataController.PIC != null )
            {
                pic = m_FlightDataController.PIC.FullName;
            }

            return pic;
        }

        private string GetDispatcher()
        {
            // Returns a single space when the controller has no dispatcher name.
            string dispatcher = " ";

            if( m_FlightDataController.DispatcherName != null )
            {
                dispatcher = m_FlightDataController.DispatcherName;
            }

            return dispatcher;
        }

        private void SetOutputFilePath()
        {
            // Combines the user's output directory with a timestamped file name. The result is
            // both stored on this instance and written back to the controller.
            m_OutputFilePath = Path.Combine( GetUploadDocumentsPath(), GetLoadSheetFileName() );
            m_FlightDataController.LoadSheetFilePath = m_OutputFilePath;
        }

        private string GetUploadDocumentsPath()
        {
            string uploadDocumentsPath = "";

            try
            {
                // The directory comes from the settings of the flight's user.
                // Directory.CreateDirectory creates every missing parent folder, and the check
                // above skips the call when the folder already exists.
                ASPath userFriendlyOutDir = ASConfiguration.EApplication.UserInstance( m_Flight.User ).UserSettings.GetUserFriendlyOutputDir();
                var tmp = userFriendlyOutDir.Path;

                if( !Directory.Exists( tmp ) )
                {
                    Directory.CreateDirectory( tmp );
                }

                uploadDocumentsPath = tmp;
            }
            catch( Exception ex )
            {
                // Any failure is rethrown as a plain Exception whose message is the original
                // exception's ToString, with no inner exception attached. The constructor then
                // wraps it once more.
                throw new Exception( ex.ToString() );
            }

            return uploadDocumentsPath;
        }

        private string GetLoadSheetFileName()
        {
            // This fallback name applies only when m_Flight is null. On the path through Init the
            // flight is always set, so the timestamped name is used there.
            string fileName = "dummy.pdf";

            if( m_Flight != null )
            {
                try
                {
                    StringBuilder fileNameStringBuilder = new StringBuilder();
                    fileNameStringBuilder.Append( "LoadSheet" );
                    fileNameStringBuilder.Append( "_" );
                    fileNameStringBuilder.Append( "Created" );
                    // The local time, down to seconds, is appended as 14 digits after
                    // "LoadSheet_Created", so sheets created within the same second share one name
                    // in the same folder.
                    fileNameStringBuilder.Append( DateTime.Now.ToString( "yyyyMMddHHmmss" ) );
                    fileNameStringBuilder.Append( ".pdf" );

                    fileName = fileNameStringBuilder.ToString();
                }
                catch( Exception ex )
                {
                    throw new Exception( ex.ToString() );
                }
            }

            return fileName;
        }
        #endregion // Ce-TePDF Handling

        #region Helper-Methods

        private double GetZeroFuelCG()
        {
            // Derives a state from the ramp state with zero fuel in m_WeightUnit, computes its CG,
            // and rounds the base value to two decimals.
            return Math.Round( m_FlightLog.AircraftRampState.CreateSpecificFuelState( ASMass.Create( 0, m_WeightUnit ) ).CalculateCenterOfGravity().BaseValue, 2 );
        }

        protected ASMass FormatMassValue( ASMass weight )
        {
            // Converts the mass into the display unit, rounds it to a whole number and wraps it
            // back in that unit. For example, 1234.6 in the display unit becomes 1235. Math.Round
            // uses banker's rounding, so an exact 1234.5 becomes 1234.
            return ASMass.Create( Math.Round( weight.In( GetMassUnit(), 0 ) ), GetMassUnit() );
        }

        protected IMassUnit GetMassUnit()
        {
            // Each link is checked in turn, so a missing aircraft, type or weight unit falls back
            // to pounds instead of throwing.
            if( m_Aircraft != null && m_Aircraft.Type != null && m_Aircraft.Type.WeightUnit != null )
            {
                return m_Aircraft.Type.WeightUnit;
            }

            return s_DefaultMassUnit;
        }
        #endregion
    }
}
