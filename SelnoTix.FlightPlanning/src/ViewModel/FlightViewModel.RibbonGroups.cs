/*
 * Builds the ribbon groups for this flight view model: route-collapse option checkboxes,
 * recalculation, saved-layout management, charts, next leg, runway analysis, draft status and
 * flight-plan data. Each factory creates fresh ribbon items, wires them to commands held elsewhere
 * on the view model, and returns a group for the caller to place on the ribbon. Checkbox and
 * toggle states use WPF bindings whose Source is this view model, so their paths are resolved from
 * it at runtime. Some factories also register Ctrl-key shortcuts with the shared
 * KeyboardEventListener, or store the group they build in a field for later use.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Utility.ASUnits.Length;
using System.Windows;
using SelnoTix.FlightPlanning.View;
using SelnoTix.Controller.DataController;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.FlightPlanning.ViewModel.PDPPlanning;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Domain;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.UIInfrastructure.ViewModels;
using ConfigurationUtilities;
using SelnoTix.Domain.ServiceInterfaces.Entity;
using System.Windows.Media;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using Infrastructure.Utility;
using System.ComponentModel;
using System.Collections.Immutable;
using SelnoTix.FlightPlanning.Layout;
using SelnoTix.FlightPlanning.Layout.Resources;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : ASMainViewModelBase, IDataErrorInfo, IObserver, IGuideEnabledViewModel
    {
        /// <summary>
        /// Static, so the default pound mass unit and the two length units are shared by every
        /// FlightViewModel instance rather than created per flight.
        /// </summary>
        private static readonly SelnoTix.Utility.ASUnits.ASMass.IMassUnit s_DefaultMassUnit = new SelnoTix.Utility.ASUnits.ASMass.Pound();
        private static readonly ILengthUnit s_DefaultLengthUnit = new NauticalMile();
        private static readonly ILengthUnit s_AlternativeLengthUnit = new Kilometer();
        /// <summary>
        /// One logger for the whole type, obtained once when the class is first used.
        /// </summary>
        private static ASLog m_log = ASLogManager.Instance.GetLogger(typeof(FlightViewModel));
        #region Ribbon
        /// <summary>
        /// Builds the main-route options group with two checkboxes. Their two-way bindings write
        /// the checked state straight back to Flight.SIDSTARCollapseOptions, so no click handler is
        /// needed.
        /// </summary>
        private ARibbonGroup CreateMainRouteFlightlogOptionGroup()
        {
            var FlightlogOptionsGroup = new ARibbonGroup(RibbonStringResources.Ribbon_Options_MainRouteOptionsGroup_Name);

            // The binding path starts at Flight because the Source is this view model, not the
            // flight itself.
            var CollapseMainRouteSIDCheckbox = new ASRibbonCheckBoxItem()
            {
                IsCheckedBinding = new Binding("Flight.SIDSTARCollapseOptions.CollapseMainRouteSID")
                {
                    Source = this,
                    Mode = BindingMode.TwoWay
                },
                Text = RibbonStringResources.Ribbon_Options_MainRouteOptionsGroup_CollapseSID
            };
            var CollapseMainRouteSTARCheckbox = new ASRibbonCheckBoxItem()
            {
                IsCheckedBinding = new Binding("Flight.SIDSTARCollapseOptions.CollapseMainRouteSTAR")
                {
                    Source = this,
                    Mode = BindingMode.TwoWay
                },
                Text = RibbonStringResources.Ribbon_Options_MainRouteOptionsGroup_CollapseSTAR
            };

            // The SID checkbox is added before the STAR checkbox, which sets their order in the
            // group.
            FlightlogOptionsGroup.Items.Add(CollapseMainRouteSIDCheckbox);
            FlightlogOptionsGroup.Items.Add(CollapseMainRouteSTARCheckbox);

            return FlightlogOptionsGroup;
        }
        /// <summary>
        /// Mirrors the main-route group for the alternate route. Here the SID checkbox binds to
        /// CollapseAlternateRouteSIDMissedApproach, so it is tied to that combined option rather
        /// than to a plain SID flag.
        /// </summary>
        private ARibbonGroup CreateAlternateRouteFlightlogOptionGroup()
        {
            var FlightlogOptionsGroup = new ARibbonGroup(RibbonStringResources.Ribbon_Options_AlternateRouteOptionsGroup_Name);

            var CollapseAltSIDCheckbox = new ASRibbonCheckBoxItem()
            {
                IsCheckedBinding = new Binding("Flight.SIDSTARCollapseOptions.CollapseAlternateRouteSIDMissedApproach")
                {
                    Source = this,
                    Mode = BindingMode.TwoWay
                },
                Text = RibbonStringResources.Ribbon_Options_AlternateRouteOptionsGroup_CollapseSID
            };
            var CollapseAltSTARCheckbox = new ASRibbonCheckBoxItem()
            {
                IsCheckedBinding = new Binding("Flight.SIDSTARCollapseOptions.CollapseAlternateRouteSTAR")
                {
                    Source = this,
                    Mode = BindingMode.TwoWay
                },
                Text = RibbonStringResources.Ribbon_Options_AlternateRouteOptionsGroup_CollapseSTAR
            };

            FlightlogOptionsGroup.Items.Add(CollapseAltSIDCheckbox);
            FlightlogOptionsGroup.Items.Add(CollapseAltSTARCheckbox);

            return FlightlogOptionsGroup;
        }

        /// <summary>
        /// A single-button group that hands recalculation to the shared common-commands object
        /// instead of handling it in this view model.
        /// </summary>
        private ARibbonGroup CreateCalculationGroup()
        {
            // FindResource throws if the key is absent, and the as cast yields a null icon if the
            // resource is not an ImageSource.
            var icon = Application.Current.FindResource("IconRecalculateFlightLog") as ImageSource;
            // The newline in the caption splits the big-button label across two lines.
            ARibbonBigButtonItem resetFlightLog = new ARibbonBigButtonItem("Recalculate\nFlight", m_FlightPlanningCommonCommands.RecalculateFlightCommand, icon);

            ARibbonGroup calculationGroup = new ARibbonGroup(RibbonStringResources.Ribbon_Options_CalculationGroup)
            {
                Items =
                {
                    resetFlightLog
                }
            };

            return calculationGroup;
        }

        /// <summary>
        /// Builds the layout group with four buttons: load, save, delete and reset the current
        /// view.
        /// </summary>
        private ARibbonGroup CreateViewGroup()
        {
            var iconSmallLoadView = Application.Current.FindResource("IconLoadView") as ImageSource;
            // The constructor receives a null command. The object initializer runs after the
            // constructor, so the button ends up bound to the popup command.
            ARibbonBigButtonItem buttonLoadView = new ARibbonBigButtonItem("Load\nView", null, iconSmallLoadView)
            {
                Command = CommandOpenPopupLoadLayout
            };

            var iconSmallSaveView = Application.Current.FindResource("IconSaveView") as ImageSource;
            ARibbonBigButtonItem buttonSaveView = new ARibbonBigButtonItem("Save\nView", null, iconSmallSaveView)
            {
                Command = CommandOpenPopupSaveLayout
            };

            var iconSmallDeleteView = Application.Current.FindResource("IconDeleteView") as ImageSource;
            // The delete and reset captions come from TextResourceStatic, while load and save use
            // literal strings.
            ARibbonBigButtonItem buttonDeleteView = new ARibbonBigButtonItem(TextResourceStatic.RibbonButtonDeleteLayout, null, iconSmallDeleteView)
            {
                Command = CommandOpenPopupDeleteLayout
            };

            var iconSmallResetView = Application.Current.FindResource("IconResetView") as ImageSource;
            ARibbonBigButtonItem buttonResetCurrentView = new ARibbonBigButtonItem(TextResourceStatic.RibbonButtonResetCurrentLayout, null, iconSmallResetView)
            {
                Command = CommandResetCurrentLayout
            };

            ARibbonGroup ribbonGroupLayout = new ARibbonGroup(TextResourceStatic.RibbonOptionsGroupTitle)
            {
                Items =
                {
                    buttonLoadView,
                    buttonSaveView,
                    buttonDeleteView,
                    buttonResetCurrentView
                }
            };

            return ribbonGroupLayout;
        }

        /// <summary>
        /// Builds the charts group: one big button for the default chart package, with three small
        /// buttons nested in its Children for the wind/temperature, significant-weather and
        /// cross-section charts.
        /// </summary>
        private ARibbonGroup CreateChartsGroup()
        {
            var iconSmallCharts = Application.Current.FindResource("IconCharts") as ImageSource;
            var chartsButton = new ARibbonBigButtonItem("See\nCharts", null, iconSmallCharts);
            chartsButton.ToolTip = "CTRL + H";
            // The command has to be assigned before the next line, because the listener is handed
            // chartsButton.Command itself. Registering first would pass it a null command.
            chartsButton.Command = m_FlightPlanningCommonCommands.ViewDefaultRSChartPackageCommand;
            // Registers Ctrl+H for this module so the shortcut runs the same command as the
            // button. The tooltip above only displays the key combination.
            KeyboardEventListener.Instance.BeginListeningCtrlKey('H', chartsButton.Command, this, Module, null);
            var wtChartButton = new ARibbonSmallButtonItem();
            wtChartButton.Text = RibbonStringResources.Ribbon_FlightPlanPage_ChartGroup_ViewDefaultWindTemperatureChart;
            wtChartButton.Command = m_FlightPlanningCommonCommands.ViewDefaultWindTemperatureChartCommand;
            chartsButton.Children.Add(wtChartButton);

            var siWXButton = new ARibbonSmallButtonItem();
            siWXButton.Text = RibbonStringResources.Ribbon_FlightPlanPage_ChartGroup_ViewSignificantWXChart;
            siWXButton.Command = m_FlightPlanningCommonCommands.ViewSignificantWXChartCommand;
            chartsButton.Children.Add(siWXButton);

            var csChartButton = new ARibbonSmallButtonItem();
            csChartButton.Text = RibbonStringResources.Ribbon_FlightPlanPage_ChartGroup_ViewCrossSectionChart;
            csChartButton.Command = m_FlightPlanningCommonCommands.ViewCrossSectionChartCommand;
            chartsButton.Children.Add(csChartButton);

            ARibbonGroup chartsGroup = new ARibbonGroup(RibbonStringResources.Ribbon_FlightPlanPage_ChartGroup)
            {
            };
            chartsGroup.Items.Add(chartsButton);

            // Keeps a reference to the built group in m_ChartsDataGroup so other members can reach
            // it after creation.
            m_ChartsDataGroup = chartsGroup;
            return chartsGroup;
        }

        /// <summary>
        /// Builds a one-button group that runs CreateNextLegCommand.
        /// </summary>
        private ARibbonGroup CreateNextLegGroup()
        {
            // next leg button
            ImageSource iconSmallRunwayAnalysis = Application.Current.FindResource("IconNextLeg") as ImageSource;
            ARibbonBigButtonItem buttonNextLeg = new ARibbonBigButtonItem("Next\nLeg", null, iconSmallRunwayAnalysis)
            {
                Command = CreateNextLegCommand
            };

            ARibbonGroup nextLegGroup = new ARibbonGroup(RibbonStringResources.Ribbon_FlightPlanPage_NextLegGroup)
            {
                Items =
                {
                    buttonNextLeg
                }
            };

            return nextLegGroup;
        }

        /// <summary>
        /// Builds the runway-analysis group with three buttons in a fixed order: single-point
        /// analysis, advanced analysis and TL report.
        /// </summary>
        private ARibbonGroup CreateRWAsGroup()
        {
            // runway analysis button
            ImageSource iconSmallRunwayAnalysis = Application.Current.FindResource("IconRunwayAnalysis") as ImageSource;
            ARibbonBigButtonItem buttonRunwayAnalysis = new ARibbonBigButtonItem("Runway\nAnalysis", null, iconSmallRunwayAnalysis)
            {
                Command = CreateRWASinglePointCommand
            };

            ImageSource iconSmallAdvancedRunwayAnalysis = Application.Current.FindResource("IconAdvancedRunwayAnalysis") as ImageSource;
            ARibbonBigButtonItem buttonAdvancedRunwayAnalysis = new ARibbonBigButtonItem("Advanced\nAnalysis", null, iconSmallAdvancedRunwayAnalysis)
            {
                Command = CreateAdvancedRWACommand
            };

            ImageSource iconSmallTLREport = Application.Current.FindResource("IconTLReport") as ImageSource;
            ARibbonBigButtonItem buttonTLRReport = new ARibbonBigButtonItem("TL\nReport", null, iconSmallTLREport)
            {
                Command = CreateRWATLRCommand
            };

            ARibbonGroup RWAGroup = new ARibbonGroup(RibbonStringResources.Ribbon_FlightPlanPage_RWAGroup)
            {
            };
            RWAGroup.Items.Add(buttonRunwayAnalysis);
            RWAGroup.Items.Add(buttonAdvancedRunwayAnalysis);
            RWAGroup.Items.Add(buttonTLRReport);

            // Calls DispatchViewModel.EnableRWA with this view model once the group's buttons
            // exist.
            DispatchViewModel.EnableRWA(this);

            return RWAGroup;
        }

        /// <summary>
        /// Wraps the draft-status menu button in its own group.
        /// </summary>
        private ARibbonGroup CreateDraftFlightGroup()
        {
            ARibbonGroup DraftFlightGroup = new ARibbonGroup(RibbonStringResources.Ribbon_FlightPlanPage_DraftGroup);

            var DraftRibbonItem = CreateDFStatusRibbonButton();
            DraftFlightGroup.Items.Add(DraftRibbonItem);

            return DraftFlightGroup;
        }

        #region Flight Information
        /// <summary>
        /// Builds the flight-plan data group and stores it in m_FlightPlanDataGroup before
        /// returning it. Items are added in order: the ETOPS button, the adequate-airports item
        /// from DispatchViewModel, then optionally PDP planning.
        /// </summary>
        private ARibbonGroup CreateFlightPlanDataGroup()
        {
            m_FlightPlanDataGroup = new ARibbonGroup(RibbonStringResources.Ribbon_FlightPlanPage_DataGroup);

            var item = CreateEtopsRibbonItem();
            m_FlightPlanDataGroup.Items.Add(item);

            var adequateItem = DispatchViewModel.CreateAdequateAirportsItem();
            m_FlightPlanDataGroup.Items.Add(adequateItem);

            // The cast throws InvalidCastException if FlightDataController is not a
            // CDataController. The configuration is looked up for that controller's User.
            var userConfiguration = ConfigurationHelper.GetConfiguration(((CDataController)FlightDataController).User);
            // The PDP toggle, and with it the Ctrl+P shortcut registered in
            // CreatePDPPlanningRibbonItem, exist only when this feature flag is set for the user.
            if (userConfiguration.Features.IsolatedAerodromePNRVisibleBool)
            {
                ARibbonBigToggleButtonItem pdpPlanningItem = CreatePDPPlanningRibbonItem();
                m_FlightPlanDataGroup.Items.Add(pdpPlanningItem);
            }


            return m_FlightPlanDataGroup;
        }

        /// <summary>
        /// Creates the PDP planning toggle. Its pressed state is bound two-way to
        /// Flight.IsPDPPlanningFlight and pushed on every change, and clicking it launches
        /// LaunchPDPPlanningCommand.
        /// </summary>
        private ARibbonBigToggleButtonItem CreatePDPPlanningRibbonItem()
        {
            Binding IsPDPBinding = new Binding("Flight.IsPDPPlanningFlight")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Source = this
            };

            ImageSource PDPPlanningIcon = Application.Current.FindResource("IconIsolatedAerodome") as ImageSource;
            // IsEnabledBinding is set to null, so enablement is not driven by a binding here,
            // unlike the ETOPS button.
            var PDPItem = new ARibbonBigToggleButtonItem(RibbonStringResources.Ribbon_FlightPlanPage_DataGroup_PDPItem, LaunchPDPPlanningCommand, PDPPlanningIcon, IsPDPBinding)
            {
                IsEnabledBinding = null
            };
            PDPItem.ToolTip = "CTRL + P";
            // Registers Ctrl+P so that it calls CtrlPPressed, which runs the same launch command.
            KeyboardEventListener.Instance.BeginListening('P', true, CtrlPPressed, Module, Module, null);

            return PDPItem;
        }

        /// <summary>
        /// Creates the ETP/ETOPS alternates button. It is enabled through a one-way binding on the
        /// aircraft's IsETOPSCertified flag.
        /// </summary>
        private ARibbonBigButtonItem CreateEtopsRibbonItem()
        {
            // FlightSpec is read once when the binding is built, so the binding stays attached to
            // that object even if the controller later exposes a different FlightSpec.
            Binding isEtopsCertifiedBinding = new Binding("Aircraft.IsETOPSCertified")
            {
                Mode = BindingMode.OneWay,
                Source = FlightDataController.FlightSpec
            };

            ImageSource EtopsIcon = Application.Current.FindResource("IconEROPSAlts") as ImageSource;
            ARibbonBigButtonItem EtopsItem = new ARibbonBigButtonItem("ETP /\nETOPS Alts", LaunchEropsEtopsAltsCommand, EtopsIcon)
            {
                IsEnabledBinding = isEtopsCertifiedBinding
            };

            EtopsItem.ToolTip = "CTRL + E";
            // Ctrl+E goes to CtrlEPressed rather than straight to the command, so the shortcut
            // toggles the flag instead of only launching.
            KeyboardEventListener.Instance.BeginListening('E', true, CtrlEPressed, Module, Module, null);

            return EtopsItem;
        }

        /// <summary>
        /// Flips Flight.IsExOPSFlight and opens the ETOPS alternates only when the flag has just
        /// turned on. For example, if it was false, it becomes true and the command runs; pressing
        /// again sets it to false and nothing opens.
        /// </summary>
        private void CtrlEPressed(object sender, KeyDownEventArgs e)
        {
            Flight.IsExOPSFlight = !Flight.IsExOPSFlight;

            if (Flight.IsExOPSFlight)
            {
                LaunchEropsEtopsAltsCommand.Execute(null);
            }
        }

        /// <summary>
        /// Acts only when the sender is the exact string "SetTitleChangedEvent". A null sender, a
        /// non-string sender or any other text is ignored, and SetTitle is not called.
        /// </summary>
        private void m_SetTitleChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                string title = sender as string;

                if (!string.IsNullOrEmpty(title))
                {
                    if (title == "SetTitleChangedEvent")
                    {
                        SetTitle();
                    }
                }
            }
        }

        /// <summary>
        /// Shortcut handler that runs the PDP launch command with no parameter, just as the toggle
        /// button does.
        /// </summary>
        private void CtrlPPressed(object sender, KeyDownEventArgs e)
        {
            LaunchPDPPlanningCommand.Execute(null);
        }



        /// <summary>
        /// Builds the "Flight Plan Status" menu button. Its large image is bound to
        /// StatusMenuButtonImage on this view model, so the icon follows that property.
        /// </summary>
        private ASRibbonMenuButton CreateDFStatusRibbonButton()
        {
            var StatusRibbonGroup = new ASRibbonMenuButton("Flight Plan\nStatus");
            StatusRibbonGroup.LargeImageBinding = new Binding("StatusMenuButtonImage")
            {
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.TwoWay,
                Source = this
            };

            //Create the Radio Buttons menu.
            ARibbonRadioButtonCollectionItem StatusMenuChoiceGroup = new ARibbonRadioButtonCollectionItem();

            // Each choice takes a selection-property name on this view model, an image file name
            // and the DraftFlightStatus it represents. The three choices are added in the order
            // Ready, Waiting, NotReady.
            StatusMenuChoiceGroup.RadioButtonsCollection.Add(CreateDFStatusRibbonChoiceItem("IsStatusReadySelected", "Draft Status Ready 16x16.png", DraftFlightStatus.Ready));
            StatusMenuChoiceGroup.RadioButtonsCollection.Add(CreateDFStatusRibbonChoiceItem("IsStatusWaitingSelected", "Draft Status Waiting 16x16.png", DraftFlightStatus.Waiting));
            StatusMenuChoiceGroup.RadioButtonsCollection.Add(CreateDFStatusRibbonChoiceItem("IsStatusNotReadySelected", "Draft Status Not Ready 16x16.png", DraftFlightStatus.NotReady));

            // The radio group is added before the note item, so the choices appear above the note
            // and copy control in the menu.
            StatusRibbonGroup.Children.Add(StatusMenuChoiceGroup);

            //Draft Flight Status note and copy button.
            StatusRibbonGroup.Children.Add(CreateDFStatusNoteItem());

            return StatusRibbonGroup;
        }
        #endregion Flight Information
        #endregion Ribbon

    }
}
