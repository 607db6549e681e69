// Stand-in for the maker's menu framework (WELNEVEL.Framework.Rawe.Core): ribbon registrations of the plug-ins.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;

namespace WELNEVEL.Framework.Rawe.Core
{
    public enum MenuControlType
    {
        RibbonButton
    }

    public class MenuControlRegistration
    {
        /// <summary>
        /// Where the host places the control, for example "SailingTab/ShipGroup".
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The order of the control inside its Path.
        /// </summary>
        public int Index { get; set; }

        public MenuControlType MenuType { get; set; }
    }

    /// <summary>
    /// A control that a plug-in puts into the host's menu. Each subclass is exported to MEF as a MenuControl;
    /// the host calls Register on each, then places RegistrationControl as Registration says.
    /// </summary>
    [InheritedExport]
    public abstract class MenuControl
    {
        private static readonly Dictionary<Type, MenuControl> _registered = new Dictionary<Type, MenuControl>();

        public MenuControlRegistration Registration { get; private set; }

        public FrameworkElement RegistrationControl { get; private set; }

        /// <summary>
        /// Builds the registration and the control, and records this instance for GetMenuControl.
        /// </summary>
        public void Register()
        {
            Registration = GetRegistration();
            RegistrationControl = GetRegistrationControl();
            _registered[GetType()] = this;
        }

        /// <summary>
        /// The registered instance of the given type, or null when none is registered.
        /// </summary>
        public static MenuControl GetMenuControl(Type type)
        {
            MenuControl menuControl;
            _registered.TryGetValue(type, out menuControl);
            return menuControl;
        }

        protected abstract MenuControlRegistration GetRegistration();

        protected abstract FrameworkElement GetRegistrationControl();
    }
}
