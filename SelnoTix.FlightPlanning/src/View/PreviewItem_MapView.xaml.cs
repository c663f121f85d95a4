/*
 * Shows a flight-route preview on a tiled map: a light or dark base map, with optional airspace
 * overlay layers that can be switched on and off. The constructor reads the tile limit and map
 * settings, builds the providers and hooks the layer and visibility events. Whenever the route or
 * airport layer finishes building its items, the overlays are synced with the RouteViewModel in
 * DataContext. Then, unless the user has zoomed, a box around every airport, route and waypoint
 * point is computed and applied. That box is stored in curBestView, and the view is applied again
 * on Loaded and whenever the control becomes visible.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanning.ViewModel.Map;
using SelnoTix.UIUtilities.Map;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using ASInterfaces.UserInterfaces;
using ConfigurationUtilities;
using Telerik.Windows.Controls.Map;

namespace SelnoTix.FlightPlanning.View
{
	/// <summary>
	/// Interaction logic for PreviewItem_MapView.xaml
	/// </summary>
	public partial class PreviewItem_MapView : UserControl, IDisposable
	{
		static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(PreviewItem_MapView));
		MapProvider _FIRMap;
		bool _ShowFIRMap;

		MapProvider _dangerAreas;
		bool _ShowDangerAreas;

		MapProvider _restrictedAreas;
		bool _ShowRestrictedAreas;

		MapProvider _prohibitedAreas;
		bool _ShowProhibitedAreas;

		MapProvider _WarningAreas;
		bool _ShowWarningAreas;

		MapProvider _lightMap;
		MapProvider _darkMap;
		/// <summary>
		/// Last computed view around the route. It stays default until the layers first finish, and
		/// setView does nothing while it is default.
		/// </summary>
		LocationRect curBestView;
		/// <summary>
		/// Set by the first zoom not started by setView. After that, the view is no longer fitted
		/// to the route.
		/// </summary>
		private bool m_HasUserZoomed = false;
		/// <summary>
		/// True only while setView runs RadMap.SetView, so the ZoomChanged this raises is not taken
		/// as a user zoom.
		/// </summary>
		private bool m_IsAutoZoomInProgress = false;

		public PreviewItem_MapView(IUser user)
		{
			InitializeComponent();

			string maxTileLevelStr = ConfigurationManager.AppSettings["mapMaxTileLevel"];
			// Falls back to 20 when the setting is missing, empty, not an integer, or not above
			// zero. For example, "15" gives 15, while "0" or "abc" gives 20.
			int maxTileLevel = 20;
			if (!string.IsNullOrEmpty(maxTileLevelStr) && int.TryParse(maxTileLevelStr, out int tileLevel) && tileLevel > 0)
			{
				maxTileLevel = tileLevel;
			}

			IMapUrlSettings mapSettings = ConfigurationHelper.GetMapUrlSettings(user, false);
			IMapUrlSettings mapDarkSettings = ConfigurationHelper.GetMapUrlSettings(user, true);

			// With neither a base map URL nor a FIR URL, the method returns before any provider is
			// added or any event is hooked.
			if (string.IsNullOrWhiteSpace(mapSettings.MapUIrl) && string.IsNullOrWhiteSpace(mapSettings.FIRMap.Url))
			{
				return;
			}

			// An overlay provider is created only when its layer is configured; otherwise its
			// field stays null.
			if (mapSettings.FIRMap.IsConfigured)
			{
				_FIRMap = new MapProvider(mapSettings.FIRMap.Url, maxTileLevel);
			}
			if (mapSettings.DangerAreas.IsConfigured)
			{
				_dangerAreas = new MapProvider(mapSettings.DangerAreas.Url, maxTileLevel);
			}
			if (mapSettings.RestrictedAreas.IsConfigured)
			{
				_restrictedAreas = new MapProvider(mapSettings.RestrictedAreas.Url, maxTileLevel);
			}
			if (mapSettings.ProhibitedAreas.IsConfigured)
			{
				_prohibitedAreas = new MapProvider(mapSettings.ProhibitedAreas.Url, maxTileLevel);
			}
			if (mapSettings.WarningAreas.IsConfigured)
			{
				_WarningAreas = new MapProvider(mapSettings.WarningAreas.Url, maxTileLevel);
			}

			_lightMap = new MapProvider(mapSettings.MapUIrl, maxTileLevel);
			_darkMap = new MapProvider(mapDarkSettings.MapUIrl, maxTileLevel);

			// The light base map goes in first, so overlays added after it are drawn above it.
			RadMap.Providers.Clear();
			RadMap.Providers.Add(_lightMap);

			if (mapSettings.FIRMap.DefaultShow)
			{
				RadMap.Providers.Add(_FIRMap);
				_ShowFIRMap = true;
			}
			if (mapSettings.DangerAreas.DefaultShow)
			{
				RadMap.Providers.Add(_dangerAreas);
				_ShowDangerAreas = true;
			}
			if (mapSettings.RestrictedAreas.DefaultShow)
			{
				RadMap.Providers.Add(_restrictedAreas);
				_ShowRestrictedAreas = true;
			}
			if (mapSettings.ProhibitedAreas.DefaultShow)
			{
				RadMap.Providers.Add(_prohibitedAreas);
				_ShowProhibitedAreas = true;
			}
			if (mapSettings.WarningAreas.DefaultShow)
			{
				RadMap.Providers.Add(_WarningAreas);
				_ShowWarningAreas = true;
			}

			// Both layers are watched, because the view is fitted only once both have built their
			// items.
			RadMap.ZoomChanged += radMap_ZoomChanged;

			RouteLayer.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
			AirportLayer.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;

			IsVisibleChanged += this.MapView_IsVisibleChanged;

			Loaded += this.MapView_Loaded;
		}

		public void RefreshMapProvider(IUser user, bool darkMode)
		{
			TiledProvider mapLayer;

			if (darkMode) mapLayer = _darkMap;
			else mapLayer = _lightMap;

			// Both base maps are removed and the chosen one is put back at the start of the
			// provider list, so the overlays stay drawn on top of it.
			RadMap.Providers.Remove(_lightMap);
			RadMap.Providers.Remove(_darkMap);

			RadMap.Providers.Insert(0, mapLayer);

		}

		private void MapView_Loaded(object sender, RoutedEventArgs e)
		{
			setView();
		}

		/// <summary>
		/// Zooms from setView are ignored, so only other zoom changes, such as the zoom buttons,
		/// stop auto-fitting.
		/// </summary>
		private void radMap_ZoomChanged(object sender, EventArgs e)
		{
			if (!m_IsAutoZoomInProgress)
			{
				m_HasUserZoomed = true;
			}
		}

		private void MapView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (IsVisible)
			{
				setView();
			}
		}

		/// <summary>
		/// Adds or removes each overlay to match the view model's flags. The _Show flags record
		/// whether a provider is in the list, so a provider is never added twice or removed when
		/// absent. A null provider is left alone.
		/// </summary>
		private void UpdateMapAreas(RouteViewModel vm)
		{
			if (vm == null)
				return;

			if (vm.ShouldShowFIRBorders)
			{
				if (!_ShowFIRMap && _FIRMap != null)
				{
					RadMap.Providers.Add(_FIRMap);
					_ShowFIRMap = true;
				}
			}
			else
			{
				if (_ShowFIRMap && _FIRMap != null)
				{
					RadMap.Providers.Remove(_FIRMap);
					_ShowFIRMap = false;
				}
			}

			if (vm.ShouldShowDangerAreas)
			{
				if (!_ShowDangerAreas && _dangerAreas != null)
				{
					RadMap.Providers.Add(_dangerAreas);
					_ShowDangerAreas = true;
				}
			}
			else
			{
				if (_ShowDangerAreas && _dangerAreas != null)
				{
					RadMap.Providers.Remove(_dangerAreas);
					_ShowDangerAreas = false;
				}
			}

			if (vm.ShouldShowRestricted)
			{
				if (!_ShowRestrictedAreas && _restrictedAreas != null)
				{
					RadMap.Providers.Add(_restrictedAreas);
					_ShowRestrictedAreas = true;
				}
			}
			else
			{
				if (_ShowRestrictedAreas && _restrictedAreas != null)
				{
					RadMap.Providers.Remove(_restrictedAreas);
					_ShowRestrictedAreas = false;
				}
			}

			if (vm.ShouldShowProhibited)
			{
				if (!_ShowProhibitedAreas && _prohibitedAreas != null)
				{
					RadMap.Providers.Add(_prohibitedAreas);
					_ShowProhibitedAreas = true;
				}
			}
			else
			{
				if (_ShowProhibitedAreas && _prohibitedAreas != null)
				{
					RadMap.Providers.Remove(_prohibitedAreas);
					_ShowProhibitedAreas = false;
				}
			}

			// Here the null check is in the outer condition, so a request for a missing provider
			// falls to the else branch, which then does nothing.
			if (vm.ShouldShowWarning && _WarningAreas != null)
			{
				if (!_ShowWarningAreas)
				{
					RadMap.Providers.Add(_WarningAreas);
					_ShowWarningAreas = true;
				}
			}
			else
			{
				if (_ShowWarningAreas && _WarningAreas != null)
				{
					RadMap.Providers.Remove(_WarningAreas);
					_ShowWarningAreas = false;
				}
			}
		}

		void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
		{
			RouteViewModel vm = this.DataContext as RouteViewModel;

			UpdateMapAreas(vm);

			// The overlays are still synced above, but the user's zoom is no longer overridden.
			if (m_HasUserZoomed)
			{
				return;
			}

			// Only the route and airport layers are checked; the waypoint layer is read but not
			// waited for.
			if (RouteLayer.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated &&
			    AirportLayer.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
			{
				ASBoundingBox bound = new ASBoundingBox();
				IEnumerable<ASMapLine> lines = RouteLayer.ItemsSource as IEnumerable<ASMapLine>;
				IEnumerable<ASMapPoint> waypoints = WaypointsLayer.ItemsSource as IEnumerable<ASMapPoint>;
				IEnumerable<ASMapPoint> airports = AirportLayer.ItemsSource as IEnumerable<ASMapPoint>;

				List<ISphericalCoordinate> points = new List<ISphericalCoordinate>();
				if (airports != null)
				{
					foreach (ISphericalCoordinate point in airports.Select((p) => p.RealLocation))
					{
						bound.IncludePoint(point);
						points.Add(point);
					}
					// If the box is still empty after exactly two airports, it is widened by one
					// degree: (lat+1, lon+1) of the first point and (lat-1, lon-1) of the second.
					// For example, airports at (10, 20) and (10, 20) add (11, 21) and (9, 19).
					if (bound.IsEmpty && points.Count() == 2)
					{
						bound.IncludePoint(new ASSphereCoord2D<double>(points[0].Latitude + 1, points[0].Longitude + 1));
						bound.IncludePoint(new ASSphereCoord2D<double>(points[1].Latitude - 1, points[1].Longitude - 1));
					}
				}

				if (lines != null)
				{
					foreach (ASMapLine line in lines)
					{
						foreach (ASMapPoint point in line.MapPoints)
						{
							// Each line point's location is copied into a new coordinate before
							// being added to the box.
							ASSphereCoord2D<double> mapPoint = new ASSphereCoord2D<double>(point.RealLocation.Latitude, point.RealLocation.Longitude);
							bound.IncludePoint(mapPoint);
							points.Add(mapPoint);
						}
					}
				}
				if (waypoints != null)
				{
					foreach (ISphericalCoordinate point in waypoints.Select((p) => p.RealLocation))
					{
						bound.IncludePoint(point);
						points.Add(point);
					}
				}

				Location upperLeft = GetUpperLeftLocation(bound);
				Location lowerRight = GetLowerRightLocation(bound);

				try
				{
					// The box is stored so that Loaded and visibility changes can apply it again
					// later.
					curBestView = new LocationRect(upperLeft, lowerRight);
					setView();
				}
				catch (Exception ex)
				{
					// The error is written to the console and then rethrown to the caller of the
					// event.
					System.Console.WriteLine(ex);
					throw;
				}
			}
		}

		private Location GetUpperLeftLocation(ASBoundingBox boundingBox)
		{
			Location loc = new Location();

			// An empty box gives a default Location; the same holds in GetLowerRightLocation.
			if (boundingBox.IsEmpty)
				return loc;

			loc = new Location(boundingBox.Top, boundingBox.Left);

			return loc;
		}

		private Location GetLowerRightLocation(ASBoundingBox boundingBox)
		{
			Location loc = new Location();
			if (boundingBox.IsEmpty)
				return loc;

			loc = new Location(boundingBox.Bottom, boundingBox.Right);
			// When the box crosses the 180° meridian, 360 is added to the right edge so the
			// rectangle spans eastward across it. For example, Left 170 and Right -170 give a
			// right edge of 190.
			if (boundingBox.IsCrossing180)
				loc = new Location(boundingBox.Bottom, boundingBox.Right + 360);

			return loc;
		}

		private void setView()
		{
			// Once Dispose has started, the map is no longer touched.
			if (!isDispoing)
			{
				try
				{
					if (curBestView != default(LocationRect))
					{
						m_IsAutoZoomInProgress = true;
						RadMap.SetView(curBestView, false);
					}
				}
				catch (Exception ex)
				{
					// A failure to set the view is only logged at debug level, and the flag is
					// reset in finally either way.
					s_Log.Debug("Exception occurred in MapView.setView: " + ex.ToString());
				}
				finally
				{
					m_IsAutoZoomInProgress = false;
				}
			}
		}

		/// <summary>
		/// Toggles the Overlay element between visible and collapsed.
		/// </summary>
		void Button_Click(object sender, RoutedEventArgs e)
		{
			if (Overlay.Visibility == Visibility.Collapsed)
				Overlay.Visibility = Visibility.Visible;
			else
				Overlay.Visibility = Visibility.Collapsed;

		}

		bool isDispoing = false;
		public void Dispose()
		{
			try
			{
				// The flag is set before the map is disposed, so any setView call that arrives
				// later skips the map.
				isDispoing = true;
				RadMap.Dispose();
				RadMap.ZoomChanged -= radMap_ZoomChanged;

				RouteLayer.ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
				AirportLayer.ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;

				IsVisibleChanged -= this.MapView_IsVisibleChanged;

				BindingOperations.ClearAllBindings(this);
			}
			catch (Exception ex)
			{
				// Any exception during teardown is logged as a warning, and the remaining
				// unhooking steps after the failing one are skipped.
				s_Log.Warning("Sometimes, RAD map gets angry when disposed :-(", ex);
			}
		}

		private void ZoomOut_Click(object sender, RoutedEventArgs e)
		{
			// The zoom buttons step the zoom level by one, and the ZoomChanged this raises counts
			// as a user zoom.
			RadMap.ZoomLevel--;
		}

		private void ZoomIn_Click(object sender, RoutedEventArgs e)
		{
			RadMap.ZoomLevel++;
		}
	}
}
