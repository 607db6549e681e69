/*
 * Adds a large ribbon toggle button to the ship group of the sailing tab, with a fixed label and
 * 16 and 32 pixel icons. GetRegistration says where the button goes and GetRegistrationControl
 * builds it, with no click or toggle handling in this class.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.RibbonView;
using WELNEVEL.Framework.Rawe.Core;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    public class AutoPanRibbonButton : MenuControl
    {
        #region Overrides
        /// <summary>
        /// Index 0 is the lowest of the indices that the shown controls use on this path.
        /// </summary>
        protected override MenuControlRegistration GetRegistration()
        {
            return new MenuControlRegistration
            {
                Path = "SailingTab/ShipGroup",
                Index = 0,
                MenuType = MenuControlType.RibbonButton
            };
        }

        protected override FrameworkElement GetRegistrationControl()
        {
            var rtb = new Telerik.Windows.Controls.RadRibbonToggleButton()
            {
                SmallImage = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/follow2_16px.png", UriKind.RelativeOrAbsolute)),
                LargeImage = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/follow2_32px.png", UriKind.RelativeOrAbsolute)),
                Size = ButtonSize.Large,
                Text = "Sledování lodě"
            };
            return rtb;
        }
        #endregion

    }
}
