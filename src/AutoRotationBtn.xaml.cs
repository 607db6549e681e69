/*
 * Adds a second large ribbon toggle button to the same ship group as AutoPanRibbonButton,
 * differing only in its index, label and icons. Like that class it wires no handlers, so nothing
 * here reacts to its checked state.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.RibbonView;
using WELNEVEL.Framework.Rawe.Core;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    public class AutoRotationBtn : MenuControl
    {
        #region Overrides
        /// <summary>
        /// Index 3 is the highest of the indices the shown controls use on this path, after the
        /// settings split button at 2.
        /// </summary>
        protected override MenuControlRegistration GetRegistration()
        {
            return new MenuControlRegistration
            {
                Path = "SailingTab/ShipGroup",
                Index = 3,
                MenuType = MenuControlType.RibbonButton
            };
        }

        protected override FrameworkElement GetRegistrationControl()
        {
            var rtb = new Telerik.Windows.Controls.RadRibbonToggleButton()
            {
                LargeImage = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/autorotation_32px.png", UriKind.RelativeOrAbsolute)),
                SmallImage = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/autorotation_16px.png", UriKind.RelativeOrAbsolute)),
                Size = ButtonSize.Large,
                Text = "Rotace podle kurzu"
            };
            return rtb;
        }
        #endregion

    }
}
