/*
 * Builds a ribbon split button whose drop-down holds the ship settings editors: a range ring
 * radius, the ring's colour and opacity, where the own ship sits on screen, and a gallery of five
 * ship shapes. The constructor prepares the shape items once. GetRegistrationControl creates the
 * editor controls and publishes them through the public properties, so those properties stay null
 * until it has run and get new controls on each call. The class reads no values from the editors
 * and sets none of their current values, leaving both to code that uses the properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;
using WELNEVEL.Framework.Rawe.Core;
using Xceed.Wpf.Toolkit;
using ScreenTip = Telerik.Windows.Controls.ScreenTip;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    public class BasemapSettings : MenuControl
    {
        
        /// <summary>
        /// Five gallery items, one per ship shape image, each tagged with its shape number 1 to 5
        /// so the gallery can report the choice as that number.
        /// </summary>
        private RadGalleryItem[] _shipGalleryItems;

        public Xceed.Wpf.Toolkit.IntegerUpDown FixRangeRingNumeric { get; set; }

        public Xceed.Wpf.Toolkit.ColorPicker FixRangeColorPicker { get; set; }

        public Xceed.Wpf.Toolkit.DoubleUpDown OpacityNumeric { get; set; }

        public RadRibbonGallery ShipShapeGallery { get; set; }

        public DoubleUpDown OwnShipScreenPositionPercentageUpDown { get; set; }


        public BasemapSettings()
        {
            // Each item gets its own Image of height 40 inside an item of width 40; img is
            // assigned a new Image each time rather than reused, so no Image is shared between
            // items.
            _shipGalleryItems = new RadGalleryItem[5];

            Image img = new Image();
            img.Source = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/ShipShapeT1.png", UriKind.RelativeOrAbsolute));
            img.Height = 40;

            _shipGalleryItems[0] = new RadGalleryItem() {Content = img, Tag = 1, Width = 40};

            img = new Image();
            img.Source = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/ShipShapeT2.png", UriKind.RelativeOrAbsolute));
            img.Height = 40;

            _shipGalleryItems[1] = new RadGalleryItem() { Content = img, Tag = 2, Width = 40 };

            img = new Image();
            img.Source = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/ShipShapeT3.png", UriKind.RelativeOrAbsolute));
            img.Height = 40;

            _shipGalleryItems[2] = new RadGalleryItem() { Content = img, Tag = 3, Width = 40 };

            img = new Image();
            img.Source = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/ShipShapeT4.png", UriKind.RelativeOrAbsolute));
            img.Height = 40;

            _shipGalleryItems[3] = new RadGalleryItem() { Content = img, Tag = 4, Width = 40 };

            img = new Image();
            img.Source = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/ShipShapeT5.png", UriKind.RelativeOrAbsolute));
            img.Height = 40;

            _shipGalleryItems[4] = new RadGalleryItem() { Content = img, Tag = 5, Width = 40 };
        }





        #region Overrides
        /// <summary>
        /// Index 2 places this button between the follow button at 0 and the rotation button at 3
        /// on the same path.
        /// </summary>
        protected override MenuControlRegistration GetRegistration()
        {
            return new MenuControlRegistration
            {
                Path = "SailingTab/ShipGroup",
                Index = 2,
                MenuType = MenuControlType.RibbonButton
            };
        }

        protected override FrameworkElement GetRegistrationControl()
        {


          

            #region RADIONBUTTON

            RadRibbonSplitButton rmb = new RadRibbonSplitButton()
            {
                SmallImage = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/settings2_16x16.png", UriKind.RelativeOrAbsolute)),
                LargeImage = new BitmapImage(new Uri("/NavisMyShipPlugin;component/icons/settings32.png", UriKind.RelativeOrAbsolute)),
                Text = "Loď",
                Size = Telerik.Windows.Controls.RibbonView.ButtonSize.Large,
                ToolTip = new ScreenTip()
                {
                    Title = "Loď",
                    Description="Nastavení parametru lodě."
                }
            };

            StackPanel dropDownPanel = new StackPanel();
            rmb.DropDownContent = dropDownPanel;

            dropDownPanel.Children.Add(new TextBlock() { Text = "Poloměr dosahu [m]", Margin = new Thickness(2), FontWeight = FontWeights.Bold });
            // Radius editor, formatted without decimals and stepping by 10; no minimum or maximum
            // is set here.
            FixRangeRingNumeric = new Xceed.Wpf.Toolkit.IntegerUpDown()
            {
                FormatString = "N0",
                Increment = 10,
                ToolTip = "Poloměr kružnice dosahu v metrech"
            };
            dropDownPanel.Children.Add(FixRangeRingNumeric);

            dropDownPanel.Children.Add(new TextBlock() { Text = "Barva dosahu", Margin = new Thickness(2), FontWeight = FontWeights.Bold });


            FixRangeColorPicker = new Xceed.Wpf.Toolkit.ColorPicker() {ToolTip = "Barva okraje kružnice dosahu", Margin = new Thickness(2)};
            dropDownPanel.Children.Add(FixRangeColorPicker);



            
            dropDownPanel.Children.Add(new TextBlock() { Text = "Průhlednost dosahu", Margin = new Thickness(2), FontWeight = FontWeights.Bold });
            // Opacity runs from 0.1 to 1 in steps of 0.1, so this control cannot make the ring
            // fully transparent.
            OpacityNumeric = new DoubleUpDown() { Maximum = 1, Minimum = 0.1, Increment = 0.1, Margin = new Thickness(2) ,ToolTip="Průhlednost kružnice dosahu"};
            dropDownPanel.Children.Add(OpacityNumeric);


            dropDownPanel.Children.Add(new TextBlock() { Text = "Umístění lodi na obrazovce", Margin = new Thickness(2), FontWeight = FontWeights.Bold });
            // Fraction of the screen height: per its tooltip, 0.0 places the ship at the top, 0.5
            // in the middle and 1 at the bottom.
            OwnShipScreenPositionPercentageUpDown = new DoubleUpDown()
            {
                ToolTip = "Umístění lodi na obrazovce. (0.0 = nahoře, 0.5 = uprostřed, 1 = dole)",
                Minimum = 0,
                Maximum = 1,
                Increment = 0.1,
                Margin = new Thickness(2)
            };
            dropDownPanel.Children.Add(OwnShipScreenPositionPercentageUpDown);

            // SelectedValuePath Tag makes SelectedValue the selected item's shape number, so
            // picking the third image gives 3.
            ShipShapeGallery = new RadRibbonGallery { Name="shipShapeGallery", SelectedValuePath="Tag" };
            ShipShapeGallery.ItemsSource = _shipGalleryItems;
            dropDownPanel.Children.Add(ShipShapeGallery);

            // Only the split button is returned; the drop-down panel and every editor sit beneath
            // it.
            return rmb;

            #endregion

        }
        #endregion
    }
}
