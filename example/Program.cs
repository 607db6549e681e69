// Stands in for the host application, which is not part of this project: the shortest host that loads the
// plug-in through MEF, shows its ribbon buttons, its header and the map, and feeds it position fixes.
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.MapSuiteEx;
using WELNEVEL.MapSuiteEx.ProjectionExtensions;
using WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin;
using WelneVel.NavisContracts;

namespace NavisMyShipExample
{
    /// <summary>
    /// The host's map view over the map stand-in; map units are S-JTSK metres.
    /// </summary>
    public class MapView : IAgrMapView
    {
        /// <summary>
        /// Resolution 10 means 10 S-JTSK metres per pixel, and the centre is the point where the
        /// simulated track in Main starts, so the ship begins in the middle of the view.
        /// </summary>
        private readonly Map _map = new Map() { Resolution = 10, Center = new MapPoint(-742836, -1042945) };

        public Map Map
        {
            get { return _map; }
        }

        public MapPoint CursorPoint
        {
            get
            {
                Point mouse = Mouse.GetPosition(_map);
                // The pixel offset from the view's centre is scaled to metres, and Y is negated
                // because screen y grows downward; with Resolution 10 and a 1000×600 view, the
                // mouse at (600, 200) gives centre X + 1000 and centre Y + 1000.
                var point = new TPointShape(_map.Center.X + (mouse.X - _map.ActualWidth / 2) * _map.Resolution,
                    _map.Center.Y - (mouse.Y - _map.ActualHeight / 2) * _map.Resolution);
                // S-JTSK metres are reprojected to WGS 84, so the returned point holds longitude
                // in X and latitude in Y.
                point.ProjectMe(102067, 4326);
                return new MapPoint(point.X, point.Y);
            }
        }

        public void CenterTo(MapPoint point)
        {
            CenterTo(point, 0.5);
        }

        public void CenterTo(MapPoint point, double screenPositionPercentage)
        {
            // With 0.75 on a 600-pixel-high view at Resolution 10, the centre goes 1500 m above
            // the point, so the point shows three quarters of the way down; 0.5 adds nothing.
            _map.Center = new MapPoint(point.X, point.Y + (screenPositionPercentage - 0.5) * _map.ActualHeight * _map.Resolution);
        }

        public void Zoom(double factor)
        {
            // Factor 2 halves the metres per pixel, which zooms in.
            _map.Resolution /= factor;
        }
    }

    public static class Program
    {
        private const double SecondsBetweenFixes = 1;

        [STAThread]
        public static void Main()
        {
            var application = new Application();
            var mapView = new MapView();
            // The catalog holds only the plug-in's assembly, so the host's map view is added as a
            // ready instance to satisfy every import of IAgrMapView.
            var container = new CompositionContainer(new AssemblyCatalog(typeof(ViewModel).Assembly));
            container.ComposeExportedValue<IAgrMapView>(mapView);

            var ribbon = new StackPanel() { Orientation = Orientation.Horizontal };
            var menuControls = container.GetExportedValues<MenuControl>().ToList();
            // Registration and RegistrationControl stay null until Register runs, so every control
            // is registered before sorting by Index.
            menuControls.ForEach(menuControl => menuControl.Register());
            foreach (var menuControl in menuControls.OrderBy(menuControl => menuControl.Registration.Index))
                ribbon.Children.Add(menuControl.RegistrationControl);

            var layout = new DockPanel();
            DockPanel.SetDock(ribbon, Dock.Top);
            layout.Children.Add(ribbon);
            var header = container.GetExportedValue<HeaderControl>();
            DockPanel.SetDock(header, Dock.Top);
            layout.Children.Add(header);
            // The map is the DockPanel's last child, so it fills the space left under the ribbon
            // and the header.
            layout.Children.Add(mapView.Map);

            var viewModel = container.GetExportedValue<ViewModel>();
            // MEF shares parts by default, so this is the same MyShipProperties instance that
            // composed parts import, and Updated fires only after ViewModel has been composed.
            container.GetExportedValue<MyShipProperties>().NotifyUpdated();

            // A straight track near Prague: course in degrees, speed in knots.
            double x = -742836, y = -1042945, course = 60, speed = 12;
            // 12 knots × 1852 m / 3600 s ≈ 6.17 m per one-second fix.
            double metresPerFix = speed * 1852 / 3600 * SecondsBetweenFixes;
            // The first fix comes at once, then one per second, and the callback runs on a
            // thread-pool thread.
            var timer = new Timer(state =>
            {
                // The course counts clockwise from north, so sine moves X east and cosine moves Y
                // north; at 60° each fix adds about 5.35 m to X and 3.09 m to Y.
                x += metresPerFix * Math.Sin(course * Math.PI / 180);
                y += metresPerFix * Math.Cos(course * Math.PI / 180);
                viewModel.SetBoatPositions(new TPointShape(x, y), course, speed);
            }, null, TimeSpan.Zero, TimeSpan.FromSeconds(SecondsBetweenFixes));

            application.Run(new Window() { Title = "Vlastní loď", Width = 1000, Height = 700, Content = layout });
            // Run returns when the window closes, and disposing the timer stops further fixes.
            timer.Dispose();
        }
    }
}
