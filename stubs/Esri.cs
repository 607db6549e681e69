// Stand-in for the ArcGIS API for WPF (ESRI.ArcGIS.Client, ESRI.ArcGIS.Client.Geometry): a map renderer is not
// rebuilt, so this Map keeps its layers, rotation, resolution and centre and draws nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ESRI.ArcGIS.Client.Geometry;

namespace ESRI.ArcGIS.Client.Geometry
{
    public abstract class Geometry
    {
    }

    public class MapPoint : Geometry
    {
        public MapPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}

namespace ESRI.ArcGIS.Client
{
    public class Graphic
    {
        private readonly IDictionary<string, object> _attributes = new Dictionary<string, object>();

        public Geometry.Geometry Geometry { get; set; }

        public IDictionary<string, object> Attributes
        {
            get { return _attributes; }
        }
    }

    /// <summary>
    /// A layer of graphics. When GraphicsSource is set, Graphics holds the source's graphics and follows its
    /// changes.
    /// </summary>
    public class GraphicsLayer
    {
        private readonly ObservableCollection<Graphic> _graphics = new ObservableCollection<Graphic>();
        private IEnumerable<Graphic> _graphicsSource;

        public ObservableCollection<Graphic> Graphics
        {
            get { return _graphics; }
        }

        public IEnumerable<Graphic> GraphicsSource
        {
            get { return _graphicsSource; }
            set
            {
                var oldSource = _graphicsSource as INotifyCollectionChanged;
                if (oldSource != null)
                    oldSource.CollectionChanged -= GraphicsSource_CollectionChanged;
                _graphicsSource = value;
                var newSource = value as INotifyCollectionChanged;
                if (newSource != null)
                    newSource.CollectionChanged += GraphicsSource_CollectionChanged;
                GraphicsSource_CollectionChanged(this, null);
            }
        }

        private void GraphicsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _graphics.Clear();
            if (_graphicsSource != null)
                foreach (var graphic in _graphicsSource)
                    _graphics.Add(graphic);
        }
    }

    public class ExtentEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The map: Resolution is in map units per pixel, Center is the map point in the middle of the view.
    /// Changing either raises ExtentChanging.
    /// </summary>
    public class Map : Control
    {
        private readonly ObservableCollection<GraphicsLayer> _layers = new ObservableCollection<GraphicsLayer>();
        private double _resolution = 1;
        private MapPoint _center = new MapPoint(0, 0);

        public event EventHandler<ExtentEventArgs> ExtentChanging;

        public ObservableCollection<GraphicsLayer> Layers
        {
            get { return _layers; }
        }

        public double Rotation { get; set; }

        public double Resolution
        {
            get { return _resolution; }
            set { _resolution = value; OnExtentChanging(); }
        }

        public MapPoint Center
        {
            get { return _center; }
            set { _center = value; OnExtentChanging(); }
        }

        /// <summary>
        /// Draws nothing visible; the transparent fill only lets the map take mouse events.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));
        }

        private void OnExtentChanging()
        {
            if (ExtentChanging != null)
                ExtentChanging(this, new ExtentEventArgs());
        }
    }
}
