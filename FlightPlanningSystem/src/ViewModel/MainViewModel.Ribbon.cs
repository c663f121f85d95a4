/*
 * Builds the main window's ribbon and switches its icons between the dark and bright themes.
 * InitConstantPageSource first creates the built-in Home and Data pages with the
 * Create*RibbonGroup helpers. It then adds buttons for every registered module specification,
 * finding pages and groups by their display text, and publishes the result through
 * ConstantPageSource. Per-user child buttons come from the two CreateUserSpecificButtons
 * overloads, which read CBUsers, so CBUsers must already hold the users when the ribbon is built.
 * UpdateRibbonButtons and UpdateGuideIcons react to a theme change by updating the ribbon and the
 * first open flight planning and ETOPS views.
 */
using SelnoTix.EtopsAreaManager;
using SelnoTix.FlightPlanning;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using FlightPlanningSystem.StringResources;
using SelnoTix.FlightPlanningViewBaseClasses;
using GalaSoft.MvvmLight.Command;
using Infrastructure.BaseClasses;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Unity;

namespace FlightPlanningSystem.ViewModel
{
    public partial class MainViewModel : ASViewModelBase, IObserver
    {
        #region Constructors
        /// <summary>
        /// Pages are built first, then module buttons are merged in, and only at the end is the
        /// finished group assigned to ConstantPageSource, so nothing bound to that property sees a
        /// half-built ribbon.
        /// </summary>
        private void InitConstantPageSource()
        {
            ASRibbonPageGroup result = new ASRibbonPageGroup();
            ARibbonPage flightPlanning_HomeRibbonPage = CreateHomeRibbonPage();
            ARibbonPage flightPlanning_DataRibbonPage = CreateDataRibbonPage();

            result.Pages.Add(flightPlanning_HomeRibbonPage);
            result.Pages.Add(flightPlanning_DataRibbonPage);

            // Both lookups are keyed by display text rather than by object, so a module reaches a
            // built-in page or group only if its PageName or GroupName matches that text exactly,
            // including case.
            Dictionary<string, ARibbonGroup> groups = new Dictionary<string, ARibbonGroup>();
            Dictionary<string, ARibbonPage> tabs = new Dictionary<string, ARibbonPage>();

            // filter for non unqiue tab and groups 
            tabs.Add(flightPlanning_HomeRibbonPage.Text, flightPlanning_HomeRibbonPage);
            // Dictionary.Add throws ArgumentException on a duplicate key, so the Home and Data
            // pages must have different texts.
            tabs.Add(flightPlanning_DataRibbonPage.Text, flightPlanning_DataRibbonPage);

            // Union drops repeated group objects, but two distinct groups with the same text still
            // make groups.Add throw, so every built-in group name must be unique across both
            // pages.
            foreach (ARibbonGroup ribbonGroup in flightPlanning_HomeRibbonPage.Groups.Union(flightPlanning_DataRibbonPage.Groups))
            {
                groups.Add(ribbonGroup.Text, ribbonGroup);
            }

            // add custom tabs and groups from modules.
            _moduleSpecs = Infrastructure.ModuleContainer.Modules.ResolveAll<IModuleSpecification>().OrderByDescending(e => e.LaunchDefintion.OrderPriority).ToList();
            // The modules were sorted by descending OrderPriority, so within a shared group a
            // module with priority 9 is added before one with priority 3.
            foreach (IModuleSpecification moduleSpec in _moduleSpecs)
            {
                // Every resolved module gets the application version, including modules skipped by
                // the next check.
                moduleSpec.PPS8ProgramVersion = this.ApplicationDescriptionAndVersion;
                // A module whose launch definition is not a RibbonLaunchDefinition gets no ribbon
                // button.
                RibbonLaunchDefinition ribbonLaunchDef = moduleSpec.LaunchDefintion as RibbonLaunchDefinition; if (ribbonLaunchDef == null) continue;

                ARibbonPage tab;
                // Page names are matched by exact text against the built-in Home and Data pages
                // first. An unknown name creates a new page, which is added to result.Pages.
                if (!tabs.ContainsKey(ribbonLaunchDef.PageName))
                {
                    tab = new ARibbonPage() { Groups = new ObservableCollection<ARibbonGroup>() };
                    tab.Text = ribbonLaunchDef.PageName;
                    tabs.Add(ribbonLaunchDef.PageName, tab);
                    result.Pages.Add(tab);
                }
                else
                {
                    tab = tabs[ribbonLaunchDef.PageName];
                }
                ARibbonGroup group;
                // Group names are looked up across all pages, not just the chosen tab. An existing
                // group is reused wherever it sits, and a new group is attached to the tab chosen
                // above.
                if (!groups.ContainsKey(ribbonLaunchDef.GroupName))
                {
                    group = new ARibbonGroup() { Text = ribbonLaunchDef.GroupName };
                    groups[ribbonLaunchDef.GroupName] = group;
                    tab.Groups.Add(group);
                }
                else
                {
                    group = groups[ribbonLaunchDef.GroupName];
                }

                // Title, priority and image come from the launch definition. OrderPriority matters
                // later only for the Edit group, which is the one group that gets sorted.
                ARibbonBigButtonItem btn = new ARibbonBigButtonItem()
                {
                    Text = moduleSpec.LaunchDefintion.ButtonTitle,
                    OrderPriority = moduleSpec.LaunchDefintion.OrderPriority,
                    LargeImage = moduleSpec.LaunchDefintion.Image,
                };
                // User-dependent modules share the CanExecute predicate, so the button is enabled
                // only while the specification reports CanExecute.
                if (moduleSpec is IUserDependentModuleSpecification userDependentModuleSpec)
                {
                    ICommand command = new RelayCommand<IModuleSpecification>(OpenFromModuleSpecification, CanExecute);

                    // Children stay unset unless the module asks to start for multiple users. Even
                    // then the overload returns null when there is at most one user, so the button
                    // acts alone.
                    if (userDependentModuleSpec.StartAsMultipleUsers)
                        btn.Children = CreateUserSpecificButtons(ribbonLaunchDef.UserChildTemplate, userDependentModuleSpec);

                    btn.Command = command;
                    btn.CommandParameter = userDependentModuleSpec;
                }
                else if (moduleSpec is INonUserDependentModuleSpecification) // Star as single user
                {
                    // A module that implements neither interface still gets its button added
                    // below, but with no command, so clicking it does nothing.
                    var nonUserModuleSpec = moduleSpec as INonUserDependentModuleSpecification;

                    ICommand command = new RelayCommand<IModuleSpecification>(OpenFromModuleSpecification, CanExecute);
                    btn.Command = command;
                    btn.CommandParameter = nonUserModuleSpec;
                }
                group.Items.Add(btn);
            }

            // Permanently move the first Flight Planning item to the end of its group.
            ARibbonBase fpButton = groups["Flight Planning"].Items.First();
            // The lookup uses the literal text "Flight Planning". A group with exactly that text
            // must exist, or a KeyNotFoundException is thrown, and it must hold at least one item,
            // or First throws. If it is the built-in Home group, its first item is the Telrerex
            // button, which ends up after all module buttons.
            groups["Flight Planning"].Items.Remove(fpButton);
            groups["Flight Planning"].Items.Add(fpButton);

            // Sort the Edit group by order priority.
            ObservableCollection<ARibbonBase> items = new ObservableCollection<ARibbonBase>(groups[RibbonStringResources.Ribbon_DataPage_EditGroup].Items.OrderBy(e => e.OrderPriority));
            // Items is replaced by a new collection instead of being reordered in place. OrderBy
            // is stable and ascending, so with the built-in priorities 2 and 5, a module button
            // with priority 3 lands between them, and one with priority 5 lands after the RWY2RWY
            // button.
            groups[RibbonStringResources.Ribbon_DataPage_EditGroup].Items = items;

            ConstantPageSource = result;
        }

        /// <summary>
        /// Returns false for a null parameter, so a button without a CommandParameter is shown
        /// disabled instead of throwing.
        /// </summary>
        private bool CanExecute(IModuleSpecification specification)
        {
            return specification != null && specification.CanExecute;
        }
        #endregion //Constructors

        #region Methods
        //Create and Initialize Home Ribbon Page
        private ARibbonPage CreateHomeRibbonPage()
        {
            // Home starts expanded, and its groups appear in the order they are added here: flight
            // planning, Brarafen, OpsControl.
            ARibbonPage result = new ARibbonPage(RibbonStringResources.Ribbon_HomePage, isExpanded: true);
            ARibbonGroup flightplanningRibbonGroup = CreateFlightplanningRibbonGroup();
            result.Groups.Add(flightplanningRibbonGroup);
            ARibbonGroup brarafenRibbonGroup = CreateBrarafenRibbonGroup();
            result.Groups.Add(brarafenRibbonGroup);
            ARibbonGroup opsControlRibbonGroup = CreateOpsControlRibbonGroup();
            result.Groups.Add(opsControlRibbonGroup);
            return result;
        }
        /// <summary>
        /// Creates the user specific buttons - with the user short name as command parameter
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public ObservableCollection<ARibbonBase> CreateUserSpecificButtons(string txt, ICommand command)
        {
            // With zero or one user there is no child list, and the caller stores null as the
            // button's Children.
            if (CBUsers.Count <= 1)
                return null;
            var result = new ObservableCollection<ARibbonBase>();
            foreach (var user in CBUsers)
            {
                var item = new ARibbonSmallButtonItem();

                int i;
                const string findToken = "<USER>";

                // The match ignores case because txt is uppercased and the token is uppercase. The
                // index found is applied to the original txt.
                if((i = txt.ToUpper().IndexOf(findToken)) >= 0)
                {
                    item.Text = txt.Substring(0, i);

                    // Text after the token is dropped. "Open for <user> now" becomes "Open for "
                    // followed by the ICAO_ID, a space and the user name.
                    if (txt.Length >= i + findToken.Length)
                    {
                        item.Text += string.Format("{0} {1}", user.CurrentAccount.ICAO_ID, user.UserName);
                    }
                }
                else
                {
                    // With no token, the ICAO_ID is appended directly with no separator, so "Open
                    // " gives "Open EDDF" for a user whose ICAO_ID is EDDF.
                    item.Text = txt + user.CurrentAccount.ICAO_ID;
                }
                // All children share the caller's command. Only the parameter differs, so the
                // command receives the user object that was clicked.
                item.Command = command;
                item.CommandParameter = user;
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Creates the user specific buttons.
        /// </summary>
        /// <param name="txt">The TXT.</param>
        /// <param name="moduleSpec">The module spec.</param>
        /// <returns></returns>
        public ObservableCollection<ARibbonBase> CreateUserSpecificButtons(string txt, IUserDependentModuleSpecification moduleSpec)
        {
            // Same rules as the ICommand overload: no children for a single user, and the same
            // text built from the <USER> token.
            if (CBUsers.Count <= 1)
                return null;
            var result = new ObservableCollection<ARibbonBase>();
            foreach (var user in CBUsers)
            {
                var item = new ARibbonSmallButtonItem();

                int i;
                const string findToken = "<USER>";

                if ((i = txt.ToUpper().IndexOf(findToken)) >= 0)
                {
                    item.Text = txt.Substring(0, i);

                    if (txt.Length >= i + findToken.Length)
                    {
                        item.Text += string.Format("{0} {1}", user.CurrentAccount.ICAO_ID, user.UserName);
                    }
                }
                else
                {
                    item.Text = txt + user.CurrentAccount.ICAO_ID;
                }

                // CreateAndAddModuleOpenSpec runs once for every user while the ribbon is built,
                // not when the button is clicked.
                var specObject = this.CreateAndAddModuleOpenSpec(moduleSpec, user);
                // Each child gets its own command with no can-execute predicate, so MvvmLight
                // treats it as always enabled. This differs from the parent button, which uses
                // CanExecute.
                var command = new RelayCommand<ModuleOpenSpecificationObject>(OpenFromModuleSpecification);
                item.Command = command;
                item.CommandParameter = specObject;
                result.Add(item);
            }
            return result;
        }
        /// <summary>
        /// Creates the RibbonGroup for the Flight Planning RibbonItems. 
        /// </summary>
        /// <returns></returns>
        private ARibbonGroup CreateFlightplanningRibbonGroup()
        {
            // FindResource throws if the key is missing. The as-cast leaves the image null if the
            // resource is not an ImageSource.
            var telrerexIconImage = (Application.Current.FindResource("IconOpenTelrerex") as ImageSource);
            var group = new ARibbonGroup(RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup);
            //Telrerex Button:
            var telrerexButton = new ARibbonBigButtonItem(RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup_TelrerexItem, CreateValmeToCommand, telrerexIconImage);
            // The parent button and its per-user children run the same command. The children pass
            // a user as the parameter, which the parent does not.
            telrerexButton.Children = CreateUserSpecificButtons(RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup_TelrerexItem_User, CreateValmeToCommand);
            group.Items.Add(telrerexButton);
            return group;
        }
        private ARibbonGroup CreateOpsControlRibbonGroup()
        {
            var opsControlIconImage = (Application.Current.FindResource("IconOpsControl") as ImageSource);
            //Heading
            var group = new ARibbonGroup(RibbonStringResources.Ribbon_HomePage_OpsControlGroup);
            //OpsControl Button:
            var opsControlUserSpecificButtons = new ARibbonBigButtonItem("Open\nOpsControl", LaunchOpsControlCommand, opsControlIconImage);
            // OpsControl gets a single button with no per-user children. The \n in the label
            // splits the caption over two lines.
            group.Items.Add(opsControlUserSpecificButtons);
            return group;
        }
        private ARibbonGroup CreateBrarafenRibbonGroup()
        {
            var group = new ARibbonGroup(RibbonStringResources.Ribbon_BraraFenPage_BraraFenGroup);
            //Open Brarafen
            var createBrarafenIconImage = (Application.Current.FindResource("IconOpenBrarafen") as ImageSource);
            // Both Brarafen buttons follow one pattern: a big button whose per-user children reuse
            // the parent's launch command.
            var crewBreifingUserSpecificButtons = new ARibbonBigButtonItem("Open\nBrarafen", LaunchBraraFenCommand, createBrarafenIconImage);
            crewBreifingUserSpecificButtons.Children = CreateUserSpecificButtons(RibbonStringResources.Ribbon_BraraFenPage_BraraFenGroup_OpenCBItem_User, LaunchBraraFenCommand);
            group.Items.Add(crewBreifingUserSpecificButtons);
            //Open BrarafenExtra
            var createBrarafenExtraIconImage = (Application.Current.FindResource("IconOpenBrarafenExtra") as ImageSource);
            var braraFenExtraButton = new ARibbonBigButtonItem("Open\nBrarafen Extra", LaunchBraraFenExtraCommand, createBrarafenExtraIconImage);
            braraFenExtraButton.Children = CreateUserSpecificButtons(RibbonStringResources.Ribbon_BraraFenPage_BraraFenGroup_OpenCBXItem_User, LaunchBraraFenExtraCommand);
            group.Items.Add(braraFenExtraButton);
            return group;
        }
        //Create and Initialize Data Ribbon Page
        private ARibbonPage CreateDataRibbonPage()
        {
            // Data starts collapsed. It gets the Edit group and an initially empty NAV data group.
            ARibbonPage result = new ARibbonPage(RibbonStringResources.Ribbon_DataPage, isExpanded: false);
            ARibbonGroup flightplanningRibbonGroup = CreateEditRibbonGroup();
            result.Groups.Add(flightplanningRibbonGroup);
            ARibbonGroup brarafenRibbonGroup = CreateNAVRibbonGroup();
            result.Groups.Add(brarafenRibbonGroup);
            return result;
        }
        private ARibbonGroup CreateEditRibbonGroup()
        {
            //Heading
            var group = new ARibbonGroup(RibbonStringResources.Ribbon_DataPage_EditGroup);

            //Edit Flight Log Layout
            var editFlightLogIconImage = (Application.Current.FindResource("IconEditFlightLog") as ImageSource);
            var editFlightLogUserSpecificButtons = new ARibbonBigButtonItem(RibbonStringResources.Ribbon_DataPage_EditGroup_EditFlightLogLayoutItem, LaunchDOSFlightLogEditorCommand, editFlightLogIconImage);
            // These priorities, 2 here and 5 for RWY2RWY, are the fixed points between which
            // module buttons are sorted in the Edit group.
            editFlightLogUserSpecificButtons.OrderPriority = 2;
            editFlightLogUserSpecificButtons.Children = CreateUserSpecificButtons(RibbonStringResources.Ribbon_DataPage_EditGroup_EditFlightLogLayoutItem_User, LaunchDOSFlightLogEditorCommand);
            group.Items.Add(editFlightLogUserSpecificButtons);
            //Edit RWY2RWY Configurations
            var editRWY2RWYIconImage = (Application.Current.FindResource("IconEditRWY2RWY") as ImageSource);
            var editRWY2RWYUserSpecificButtons = new ARibbonBigButtonItem("Edit\nRWY2RWY", LaunchDOSRWY2RWYEditorCommand, editRWY2RWYIconImage);
            editRWY2RWYUserSpecificButtons.OrderPriority = 5;
            // Unlike the other per-user menus, RWY2RWY children use a separate child command
            // rather than the parent's command.
            editRWY2RWYUserSpecificButtons.Children = CreateUserSpecificButtons(RibbonStringResources.Ribbon_DataPage_EditGroup_EditRWY2RWYConfigurationsItem_User, LaunchDOSRWY2RWYEditorChildCommand);
            group.Items.Add(editRWY2RWYUserSpecificButtons);
            return group;
        }
        private ARibbonGroup CreateNAVRibbonGroup()
        {
            // The group has no items of its own. It only fills if a module names this exact text
            // as its GroupName.
            var group = new ARibbonGroup(RibbonStringResources.Ribbon_DataPage_NavDataGroup);
            return group;
        }

        /// <summary>
        /// This Method contains the logic when the theme is changed from dark to bright and reverse.
        /// </summary>
        /// <param name="mode"></param>
        private void UpdateRibbonButtons(bool mode)
        {
            // Ribbon buttons are updated first, then the open module views.
            UpdateStaticRibbonButtons(mode);
            UpdateDynamicRibbonButtons(mode);
            // Only the first open instance of each module type is updated. Other instances of the
            // same type keep their previous icons.
            if (m_openModules.Keys.Contains(typeof(FlightPlanningModule)))
            {
                List<IModule> modelList = m_openModules[typeof(FlightPlanningModule)];
                if (modelList.Count > 0)
                {
                    // The view's DataContext is expected to be a FlightViewModel. Any other type
                    // makes the as-cast null, and the following call fails.
                    FlightViewModel fviewModel = modelList[0].Content.DataContext as FlightViewModel;
                    fviewModel.ChangeDraftFlightStatusIconsMode(mode);
                }
            }
            if(m_openModules.Keys.Contains(typeof(EtopsAreaModule)))
            {
                List<IModule> modelList = m_openModules[typeof(EtopsAreaModule)];
                if (modelList.Count > 0)
                {
                    EtopsAreaViewModel fviewModel = modelList[0].Content.DataContext as EtopsAreaViewModel;
                    fviewModel.ChangeRibbonIcons(mode);
                }
            }
        }

        /// <summary>
        /// The guide does not support the ribbon interface (ARibbonButton), therefore the icons are changed manually.
        /// </summary>
        /// <param name="darkMode"></param>
        private void UpdateGuideIcons(bool darkMode)
        {
            // Only the first FlightView among the tabbed contents has its guide items updated. The
            // Where result is never null, so Any decides whether there is anything to update.
            IEnumerable<UserControl> flightViews = TabbedContentCollection.Where(x => x is FlightView);
            if (flightViews != null && flightViews.Any())
            {
                FlightView flightView = flightViews.First() as FlightView;
                FlightViewModel flightViewModel = flightView.DataContext as FlightViewModel;
                foreach (GuideItem item in flightViewModel.GuideViewModel.GuideItems)
                {
                    // Each guide item gets its DarkMode from the isDarkMode field of this view
                    // model.
                    item.DarkMode = this.isDarkMode;
                }
            }
        }
        #endregion //Methods
    }
}
