using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using WELNEVEL.MapSuiteEx;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    /// <summary>
    /// One point of the ship's trail. It lives for a fixed number of position fixes.
    /// </summary>
    public class BoatTracePoint : Graphic
    {
        private const int InitialTTL = 100;

        private int _ttl = InitialTTL;

        public BoatTracePoint(TPointShape position)
        {
            Geometry = new MapPoint(position.X, position.Y);
        }

        /// <summary>
        /// The number of position fixes that the point still lives.
        /// </summary>
        public int TTL
        {
            get { return _ttl; }
        }

        public void DoMeOlder()
        {
            _ttl--;
        }
    }
}
