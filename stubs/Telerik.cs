// Stand-in for the Telerik UI for WPF ribbon controls (Telerik.Windows.Controls, .RibbonView, .Primitives),
// built on WPF's own controls: only the members that the plug-in calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Telerik.Windows.Controls.Primitives;
using Telerik.Windows.Controls.RibbonView;

namespace Telerik.Windows.Controls.RibbonView
{
    public enum ButtonSize
    {
        Small,
        Large
    }
}

namespace Telerik.Windows.Controls.Primitives
{
    /// <summary>
    /// A selector whose items a click selects; SelectedValue and SelectedValuePath come from WPF's Selector.
    /// </summary>
    public class ItemsControlSelector : ListBox
    {
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A ribbon toggle button that shows its image (the large one when Size is Large) above its text.
    /// </summary>
    public class RadRibbonToggleButton : ToggleButton
    {
        private readonly Image _image = new Image();
        private readonly TextBlock _text = new TextBlock() { HorizontalAlignment = HorizontalAlignment.Center };
        private ImageSource _smallImage;
        private ImageSource _largeImage;
        private ButtonSize _size;

        public RadRibbonToggleButton()
        {
            var panel = new StackPanel();
            panel.Children.Add(_image);
            panel.Children.Add(_text);
            Content = panel;
        }

        public ImageSource SmallImage
        {
            get { return _smallImage; }
            set { _smallImage = value; ShowImage(); }
        }

        public ImageSource LargeImage
        {
            get { return _largeImage; }
            set { _largeImage = value; ShowImage(); }
        }

        public ButtonSize Size
        {
            get { return _size; }
            set { _size = value; ShowImage(); }
        }

        public string Text
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        private void ShowImage()
        {
            _image.Source = _size == ButtonSize.Large ? _largeImage : _smallImage;
            _image.Height = _size == ButtonSize.Large ? 32 : 16;
        }
    }

    /// <summary>
    /// A ribbon button that opens a drop-down with its DropDownContent while it is checked.
    /// </summary>
    public class RadRibbonSplitButton : RadRibbonToggleButton
    {
        private readonly Border _dropDownBorder = new Border() { Background = SystemColors.ControlBrush, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) };

        public RadRibbonSplitButton()
        {
            var dropDown = new Popup() { Child = _dropDownBorder, PlacementTarget = this };
            dropDown.SetBinding(Popup.IsOpenProperty, new Binding("IsChecked") { Source = this });
        }

        public object DropDownContent
        {
            get { return _dropDownBorder.Child; }
            set { _dropDownBorder.Child = (UIElement)value; }
        }
    }

    public class RadRibbonGallery : ItemsControlSelector
    {
    }

    public class RadGalleryItem : ListBoxItem
    {
    }

    /// <summary>
    /// A tooltip that shows its Title in bold above its Description.
    /// </summary>
    public class ScreenTip : ToolTip
    {
        private readonly TextBlock _title = new TextBlock() { FontWeight = FontWeights.Bold };
        private readonly TextBlock _description = new TextBlock();

        public ScreenTip()
        {
            var panel = new StackPanel();
            panel.Children.Add(_title);
            panel.Children.Add(_description);
            Content = panel;
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public string Description
        {
            get { return _description.Text; }
            set { _description.Text = value; }
        }
    }
}
