/*
 * Holds what the header binds to: one CursorPosition whose four coordinates each announce their
 * change through PropertyChanged, and fixed descriptions of WGS 84 (SRID 4326, in degrees) and
 * S-JTSK (SRID 102067, in metres), the same two codes that ProjectMe converts between. MEF shares
 * this exported part by default, so the parts that import it see one instance.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    /// <summary>
    /// What the header shows: the cursor's position and the two coordinate systems that it is shown in.
    /// </summary>
    [Export]
    public class HeaderControlModel
    {
        /// <summary>
        /// The field is readonly, so Cursor returns the same object each time: callers update its
        /// properties rather than replacing it, and bindings to Cursor.X and the others keep
        /// working.
        /// </summary>
        private readonly CursorPosition _cursor = new CursorPosition();
        private readonly SRSGuiDescription _geographicSRS = new SRSGuiDescription()
        {
            SRS = 4326,
            Name = "WGS 84",
            Description = "Zeměpisné souřadnice",
            XAxisName = "Délka",
            YAxisName = "Šířka",
            Units = CoordinateUnits.Degrees
        };
        private readonly SRSGuiDescription _projectedSRS = new SRSGuiDescription()
        {
            SRS = 102067,
            Name = "S-JTSK",
            Description = "S-JTSK Křovák East North",
            XAxisName = "X",
            YAxisName = "Y",
            Units = CoordinateUnits.Meters
        };

        public CursorPosition Cursor
        {
            get { return _cursor; }
        }

        public SRSGuiDescription GeographicSRS
        {
            get { return _geographicSRS; }
        }

        public SRSGuiDescription ProjectedSRS
        {
            get { return _projectedSRS; }
        }
    }

    /// <summary>
    /// The point under the mouse, geographic (Latitude, Longitude) and projected (X, Y). Every setter announces
    /// its property, as SRSGuiDescription's do.
    /// </summary>
    public class CursorPosition : INotifyPropertyChanged
    {
        private double _latitude;
        private double _longitude;
        private double _x;
        private double _y;

        public double Latitude
        {
            get { return this._latitude; }
            // The field is set before Raise, so handlers read the new value; Raise takes its
            // sender from the captured this in the lambda, and it fires even when the value has
            // not changed.
            set { this._latitude = value; this.PropertyChanged.Raise(() => this.Latitude); }
        }

        public double Longitude
        {
            get { return this._longitude; }
            set { this._longitude = value; this.PropertyChanged.Raise(() => this.Longitude); }
        }

        public double X
        {
            get { return this._x; }
            set { this._x = value; this.PropertyChanged.Raise(() => this.X); }
        }

        public double Y
        {
            get { return this._y; }
            set { this._y = value; this.PropertyChanged.Raise(() => this.Y); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
