using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    /// <summary>
    /// The header view: shows the HeaderControlModel that it gets as DataContext.
    /// </summary>
    [Export]
    public partial class HeaderControl : UserControl
    {
        public HeaderControl()
        {
            InitializeComponent();
        }
    }
}
