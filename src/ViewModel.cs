/*
 * Shows the own ship on a map and keeps it in step with incoming position, course and speed data.
 * After MEF fills the imports, OnImportsSatisfied adds a trace layer and a boat layer to the map
 * and wires the header buttons to commands. When the properties object next raises Updated, the
 * settings and ribbon controls are bound to this view model and the time marks join the boat
 * layer. SetBoatPositions runs each update on the UI dispatcher. It moves the boat graphic, ages
 * and extends its trace, and writes course, speed-vector and range-ring values into the boat
 * graphic's attributes, which map extent changes also recompute.
 */
using System;
using System.Windows.Input;
using System.ComponentModel.Composition;
using System.ComponentModel;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using WELNEVEL.SystemEx.WPF;
using WELNEVEL.MapSuiteEx;
using WelneVel.NavisContracts;
using ThinkGeo.MapSuite.Core;
using System.Windows;
using WELNEVEL.MapSuiteEx.ProjectionExtensions;
using System.Timers;
using Xceed.Wpf.Toolkit;
using System.Windows.Media;

namespace WELNEVEL.NAVIS.Plugins.NavisMyShipPlugin
{
    public enum CoordinateUnits
    {
        Meters,
        Degrees
    }

    public enum SignalQuality
    {
        None,
        Fix,
        Ok,
        Warning,
        Error
    }

    [Export]
    public partial class ViewModel : IPartImportsSatisfiedNotification, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// MEF sets these imported fields after construction, so they are first usable in
        /// OnImportsSatisfied.
        /// </summary>
        [Import(typeof(IAgrMapView))]
        private IAgrMapView _agrMapWindow;
        [Import]
        private Model _model;
        [Import]
        private HeaderControl _headerControl;
        [Import]
        private HeaderControlModel _headerControlModel;
        [Import]
        private MyShipProperties _props;

        private bool autoRotation = false;
        private bool autoCenter = false;

        /// <summary>
        /// Holds the last non-null speed passed to SetBoatPositions.
        /// </summary>
        private double speedBoat=0; //kn

        /// <summary>
        /// Each pass-through property writes the stored setting and the matching boat graphic
        /// attribute so the symbol reacts at once, then raises PropertyChanged for the two-way
        /// bindings made in _props_Updated.
        /// </summary>
        public int BoatType { get { return _props.BoatType; } set { _props.BoatType = value; _model.MainBoat.Attributes["boatType"] = value; PropertyChanged.Raise(() => this.BoatType); } }
        public bool MainBoatSpeedVectorToggle { get { return _props.MainBoatSpeedVectorToggle; } set { _props.MainBoatSpeedVectorToggle = value; _model.MainBoat.Attributes["speedVectorToggle"] = value; PropertyChanged.Raise(() => this.MainBoatSpeedVectorToggle); } }
        public bool MainBoatHeadingToggle { get { return _props.MainBoatHeadingToggle; } set { _props.MainBoatHeadingToggle = value; _model.MainBoat.Attributes["headingToggle"] = value; PropertyChanged.Raise(() => this.MainBoatHeadingToggle); } }
        public double MainBoatFixedRangeOpacity { get { return _props.MainBoatFixedRangeOpacity; } set { _props.MainBoatFixedRangeOpacity = value; _model.MainBoat.Attributes["fixedRangeOpacity"] = value; PropertyChanged.Raise(() => this.MainBoatFixedRangeOpacity); } }
        /// <summary>
        /// The attribute receives the colour's string form, for example "#FF00FF00", rather than
        /// the Color value.
        /// </summary>
        public System.Windows.Media.Color MainBoatFixedRangeColor { get { return _props.MainBoatFixedRangeColor; } set { _props.MainBoatFixedRangeColor = value; _model.MainBoat.Attributes["fixedRangeColor"] = value.ToString(); PropertyChanged.Raise(() => this.MainBoatFixedRangeColor); } }
        /// <summary>
        /// Read only when a position arrives in SetBoatPositions, so switching it on does not
        /// center the map until the next position update.
        /// </summary>
        public bool AutoCenter
        {
            get { return this.autoCenter; }
            set
            {
                this.autoCenter = value;
                this.PropertyChanged.Raise(() => this.AutoCenter);
            }
        }

        public bool AutoRotation
        {
            get { return this.autoRotation; }
            set
            {
                this.autoRotation = value;
                this.PropertyChanged.Raise(() => this.AutoRotation);
                // Turning rotation off resets the map to zero rotation; turning it on has no
                // effect until the next course value arrives.
                if (value == false)
                {
                    _agrMapWindow.Map.Rotation = 0;
                }
            }
        }


        /// <summary>
        /// The trace layer is added before the boat layer so the boat graphic is drawn above its
        /// trace.
        /// </summary>
        public void OnImportsSatisfied()
        {
            boatGraphicsLyr = new GraphicsLayer();
            boatGraphicsLyr.Graphics.Add(_model.MainBoat);
            boatTraceGraphicsLyr = new GraphicsLayer() { GraphicsSource = _model.BoatTrace };
            _agrMapWindow.Map.Layers.Add(boatTraceGraphicsLyr);
            _agrMapWindow.Map.Layers.Add(boatGraphicsLyr);
            _agrMapWindow.Map.ExtentChanging += Map_ExtentChanging;
            // Every mouse move refreshes the header's cursor coordinates through
            // CursorPositionChangeCmd.
            _agrMapWindow.Map.MouseMove += (sender, e) => CursorPositionChangeCmd.Execute(null);

            _headerControl.DataContext = _headerControlModel;
            _headerControl.CenterBoatButton.Command = CenterBoatCmd;
            _headerControl.ZoomInButton.Command = ZoomInCmd;
            _headerControl.ZoomOutButton.Command = ZoomOutCmd;

            // Control bindings wait for the properties object to signal Updated rather than being
            // made here.
            _props.Updated += _props_Updated;
        }

        //загружаем настройки, когда все компоненты подключены Mef'ом
        private void _props_Updated(object sender, EventArgs e)
        {
            // Unsubscribing first means bindings and time marks are added only on the first
            // Updated event.
            _props.Updated -= _props_Updated;

            var settingTab = WELNEVEL.Framework.Rawe.Core.MenuControl.GetMenuControl(typeof(BasemapSettings)) as BasemapSettings;
            settingTab.FixRangeColorPicker.SetBinding(ColorPicker.SelectedColorProperty, new System.Windows.Data.Binding("MainBoatFixedRangeColor") { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });   
            settingTab.OpacityNumeric.SetBinding(DoubleUpDown.ValueProperty, new System.Windows.Data.Binding("MainBoatFixedRangeOpacity") { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            settingTab.ShipShapeGallery.SetBinding(Telerik.Windows.Controls.Primitives.ItemsControlSelector.SelectedValueProperty, new System.Windows.Data.Binding("BoatType") { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            // Ring radius and screen position bind straight to _props, so changing them touches no
            // boat attribute; the ring is redrawn only on the next SetBoatPositions call or extent
            // change.
            settingTab.FixRangeRingNumeric.SetBinding(IntegerUpDown.ValueProperty, new System.Windows.Data.Binding("MainBoatFixedRangeRingRadius") { Source = _props, Mode = System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            settingTab.OwnShipScreenPositionPercentageUpDown.SetBinding(DoubleUpDown.ValueProperty, new System.Windows.Data.Binding("OwnShipScreenPositionPercentageUpDown") { Source = _props, Mode = System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            WELNEVEL.Framework.Rawe.Core.MenuControl.GetMenuControl(typeof(AutoPanRibbonButton)).RegistrationControl.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new System.Windows.Data.Binding("AutoCenter") { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay });
            WELNEVEL.Framework.Rawe.Core.MenuControl.GetMenuControl(typeof(AutoRotationBtn)).RegistrationControl.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new System.Windows.Data.Binding("AutoRotation") { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay });

            //добавляем засечки
            foreach (var mark in _model.TimeMarks)
                boatGraphicsLyr.Graphics.Add(mark);
        }


        #region public api

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so a caller on another thread waits until the map
        /// update finishes. A null argument leaves its part of the state unchanged, while the
        /// range-ring attributes are recomputed on every call.
        /// </summary>
        public void SetBoatPositions(TPointShape position, double? course, double? speed)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    //позиция
                    if (position != null)
                    {
                        _model.MainBoat.Geometry = new MapPoint(position.X, position.Y);
                        if (AutoCenter)
                            _agrMapWindow.CenterTo(_model.MainBoat.Geometry as MapPoint, _props.OwnShipScreenPositionPercentageUpDown);

                        //след корабля
                        if (_model.OldPosition != null)
                        {
                            // Walking backwards lets RemoveAt drop expired points without skipping
                            // the next one. Every existing point ages once per position update.
                            for (int i = _model.BoatTrace.Count - 1; i >= 0; i--)
                            {
                                _model.BoatTrace[i].DoMeOlder();
                                if (_model.BoatTrace[i].TTL <= 0)
                                    _model.BoatTrace.RemoveAt(i);
                            }

                            // The previous position becomes a trace point only if the boat
                            // actually moved. The first fix has no OldPosition, so it leaves no
                            // trace.
                            if (Math.Abs(position.X - _model.OldPosition.X) > Double.Epsilon || Math.Abs(position.Y - _model.OldPosition.Y) > Double.Epsilon)
                                _model.BoatTrace.Add(new BoatTracePoint(_model.OldPosition));
                        }

                        _model.OldPosition = position;
                    }

                    //курс
                    if (course != null)
                    {
                        // The map is turned by the negative course so the heading points up: a
                        // course of 90 gives a rotation of -90.
                        _model.MainBoat.Attributes["Bearing"] = course;
                        if (AutoRotation)
                            _agrMapWindow.Map.Rotation = -((double)course);
                    }

                    //скорость
                    if (speed != null)
                    {
                        // The vector length is the negated speed times 720, divided by the map
                        // resolution. For example, speed 10 at resolution 100 gives -72, so the
                        // vector shortens when zooming out.
                        this.speedBoat = (double)speed;
                        //длинна вектора скорости (мили/часа)
                        _model.MainBoat.Attributes["speedVector"] = (-((double)speed * 12 * 60) / _agrMapWindow.Map.Resolution);
                    }

                    //кольцо для фиксации расстояния
                    _model.MainBoat.Attributes["fixedRangeRing1Scale"] = _props.MainBoatFixedRangeRingRadius / _agrMapWindow.Map.Resolution;
                    // The scale is the ring radius divided by the resolution, and the move is
                    // minus half that, plus 10. For example, radius 1000 at resolution 10 gives
                    // scale 100 and move -(50 - 10) = -40.
                    _model.MainBoat.Attributes["fixedRangeRing1Move"] = -(_props.MainBoatFixedRangeRingRadius / _agrMapWindow.Map.Resolution / 2 - 10);

                }));
        }

        #endregion public api

        private void Map_ExtentChanging(object sender, ExtentEventArgs e)
        {
            //пересчет кольца при изменении метуаба
            _model.MainBoat.Attributes["fixedRangeRing1Scale"] = _props.MainBoatFixedRangeRingRadius / _agrMapWindow.Map.Resolution;
            // Same formulas as in SetBoatPositions, repeated so the ring keeps its size on the
            // ground while zooming without waiting for a new position.
            _model.MainBoat.Attributes["fixedRangeRing1Move"] = -(_props.MainBoatFixedRangeRingRadius / _agrMapWindow.Map.Resolution / 2 - 10);
        }

        /// <summary>
        /// Y is copied into Latitude and X into Longitude. A copy of the point is then projected
        /// from the 4326 code to the 102067 code for the header's X and Y.
        /// </summary>
        private void CursorPositionChanged()
        {
            _headerControlModel.Cursor.Latitude = _agrMapWindow.CursorPoint.Y;
            _headerControlModel.Cursor.Longitude = _agrMapWindow.CursorPoint.X;

            var projected = new TPointShape(_agrMapWindow.CursorPoint.X, _agrMapWindow.CursorPoint.Y);
            projected.ProjectMe(4326, 102067);
            _headerControlModel.Cursor.X = projected.X;
            _headerControlModel.Cursor.Y = projected.Y;
        }

        /// <summary>
        /// Центрирование карты на позицию лодки.
        /// </summary>
        private void CenterToBoat()
        {
            if (_model.MainBoat.Geometry != null)
            {
                // Unlike the AutoCenter path, no screen-position percentage is passed here.
                // Nothing happens before the first position is received.
                this._agrMapWindow.CenterTo(_model.MainBoat.Geometry as ESRI.ArcGIS.Client.Geometry.MapPoint);
            }
        }

        #region Commands

        private ICommand _cursorPositionChangedCmd;
        /// <summary>
        /// Each command is created on first access and cached in its backing field.
        /// </summary>
        private System.Windows.Input.ICommand CursorPositionChangeCmd { get { return _cursorPositionChangedCmd ?? (_cursorPositionChangedCmd = new RelayCommand(param => this.CursorPositionChanged())); } }

        private ICommand _centerBoatCmd;
        private ICommand CenterBoatCmd { get { return _centerBoatCmd ?? (_centerBoatCmd = new RelayCommand(param => this.CenterToBoat())); } }

        private ICommand _zoomInCmd;
        /// <summary>
        /// The zoom-in button calls Zoom with 2 and the zoom-out button with 0.5.
        /// </summary>
        private ICommand ZoomInCmd { get { return _zoomInCmd ?? (_zoomInCmd = new RelayCommand(param => this._agrMapWindow.Zoom(2))); } }

        private ICommand _zoomOutCmd;
        private ICommand ZoomOutCmd { get { return _zoomOutCmd ?? (_zoomOutCmd = new RelayCommand(param => this._agrMapWindow.Zoom(0.5))); } }
       
		#endregion

        private ResourceDictionary dict;

		  #region Layers
        /// <summary>
        /// Holds the main boat graphic and, after _props_Updated, the time marks.
        /// </summary>
        private GraphicsLayer boatGraphicsLyr; //Лодка текущей компании
        /// <summary>
        /// Its GraphicsSource is the model's BoatTrace collection, which SetBoatPositions ages and
        /// extends.
        /// </summary>
        private GraphicsLayer boatTraceGraphicsLyr;
        #endregion


    }
}
