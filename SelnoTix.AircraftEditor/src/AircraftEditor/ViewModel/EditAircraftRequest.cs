/*
 * Immutable bundle for an edit: the aircraft to edit, a refresh callback and the list of available
 * aircraft. All three are fixed by the constructor and passed through with no null checks.
 */
using System;
using System.Collections.Generic;
using SelnoTix.AircraftEditor;

namespace AircraftEditor.ViewModel
{
    public class EditAircraftRequest
    {
        public AircraftEditorAircraftData AircraftData { get; }
        public Action RefreshAction { get; }
        public List<AircraftEditorAircraftData> AvailableAircraft { get; }

        public EditAircraftRequest(AircraftEditorAircraftData aircraftData, Action refreshAction,
            List<AircraftEditorAircraftData> availableAircraft)
        {
            AircraftData = aircraftData;
            RefreshAction = refreshAction;
            AvailableAircraft = availableAircraft;
        }
    }
}
