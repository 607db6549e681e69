/*
 * Holds an SRS code together with its name, description, axis names and coordinate units as
 * properties a view can bind to. Each setter stores the new value first, then passes the
 * PropertyChanged delegate and a lambda naming that property to a Raise helper.
 */
using System.ComponentModel;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    public class SRSGuiDescription : INotifyPropertyChanged
    {
        private int _srs;
        private string _name;
        private string _description;
        private string _xAxisName;
        private string _yAxisName;
        private CoordinateUnits _units;

        public int SRS
        {
            get { return this._srs; }
            // There is no equality check, so assigning the same value still calls Raise and
            // listeners see every assignment.
            set { this._srs = value; this.PropertyChanged.Raise(() => this.SRS); }
        }

        public string Name
        {
            get { return this._name; }
            set { this._name = value; this.PropertyChanged.Raise(() => this.Name); }
        }

        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.PropertyChanged.Raise(() => this.Description); }
        }

        public string XAxisName
        {
            get { return this._xAxisName; }
            set { this._xAxisName = value; this.PropertyChanged.Raise(() => this.XAxisName); }
        }

        public string YAxisName
        {
            get { return this._yAxisName; }
            set { this._yAxisName = value; this.PropertyChanged.Raise(() => this.YAxisName); }
        }

        public CoordinateUnits Units
        {
            get { return this._units; }
            set { this._units = value; this.PropertyChanged.Raise(() => this.Units); }
        }

        /// <summary>
        /// Raise is handed this field's current value, which stays null until a handler subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
