using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using ESRI.ArcGIS.Client;
using WELNEVEL.MapSuiteEx;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    /// <summary>
    /// The own ship's graphics: the ship itself, its trail and the time marks.
    /// </summary>
    [Export]
    public class Model
    {
        private readonly Graphic _mainBoat = new Graphic();
        private readonly ObservableCollection<BoatTracePoint> _boatTrace = new ObservableCollection<BoatTracePoint>();
        private readonly Collection<Graphic> _timeMarks = new Collection<Graphic>();

        public Graphic MainBoat
        {
            get { return _mainBoat; }
        }

        /// <summary>
        /// The last position fix; null until the first one.
        /// </summary>
        public TPointShape OldPosition { get; set; }

        public ObservableCollection<BoatTracePoint> BoatTrace
        {
            get { return _boatTrace; }
        }

        public Collection<Graphic> TimeMarks
        {
            get { return _timeMarks; }
        }
    }
}
