// Stand-in for the maker's host contracts (WelneVel.NavisContracts): the map view that the host hands in.
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;

namespace WelneVel.NavisContracts
{
    /// <summary>
    /// The host's map window; the host implements it and exports it to MEF.
    /// </summary>
    public interface IAgrMapView
    {
        Map Map { get; }

        /// <summary>
        /// The geographic point under the mouse: X longitude, Y latitude.
        /// </summary>
        MapPoint CursorPoint { get; }

        void CenterTo(MapPoint point);

        /// <summary>
        /// Centres so that the point lies the given fraction down the view (0 top, 0.5 middle, 1 bottom).
        /// </summary>
        void CenterTo(MapPoint point, double screenPositionPercentage);

        /// <summary>
        /// A factor above 1 zooms in, below 1 zooms out.
        /// </summary>
        void Zoom(double factor);
    }
}
