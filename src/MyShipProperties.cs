using System;
using System.ComponentModel.Composition;
using System.Windows.Media;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    /// <summary>
    /// The own ship's settings, kept in memory.
    /// </summary>
    [Export]
    public class MyShipProperties
    {
        public MyShipProperties()
        {
            BoatType = 1;
            MainBoatSpeedVectorToggle = true;
            MainBoatHeadingToggle = true;
            MainBoatFixedRangeOpacity = 1;
            MainBoatFixedRangeColor = Colors.Red;
            MainBoatFixedRangeRingRadius = 1000;
            OwnShipScreenPositionPercentageUpDown = 0.5;
        }

        public event EventHandler Updated;

        /// <summary>
        /// Ship shape 1 to 5.
        /// </summary>
        public int BoatType { get; set; }

        public bool MainBoatSpeedVectorToggle { get; set; }

        public bool MainBoatHeadingToggle { get; set; }

        /// <summary>
        /// 0.1 to 1.
        /// </summary>
        public double MainBoatFixedRangeOpacity { get; set; }

        public Color MainBoatFixedRangeColor { get; set; }

        /// <summary>
        /// Radius of the range ring in whole metres.
        /// </summary>
        public int MainBoatFixedRangeRingRadius { get; set; }

        /// <summary>
        /// Where the ship stands when the map follows it: a fraction of the view's height from the top.
        /// </summary>
        public double OwnShipScreenPositionPercentageUpDown { get; set; }

        /// <summary>
        /// The host calls this once all parts are composed and the settings are loaded.
        /// </summary>
        public void NotifyUpdated()
        {
            if (Updated != null)
                Updated(this, EventArgs.Empty);
        }
    }
}
