/*
 * Loads an assembly from a path and creates the first type that carries PluginAttribute and
 * implements IPlugin, keeping that instance and the attribute's kind. The other properties forward
 * to the instance, so Index, MenuTitle and Host need a matching type to have been found.
 */
using System;
using System.Reflection;
using Lormezo.PluginInterfaces;

namespace Lormezo
{
    /// <summary>
    /// One plug-in assembly found by the main window: the class marked with PluginAttribute,
    /// created once, with the kind given by the attribute.
    /// </summary>
    public class Plugin
    {
        private IPlugin pluginInterface;
        /// <summary>
        /// Stays Unknown, and pluginInterface stays null, when no type matches.
        /// </summary>
        private PluginType type = PluginType.Unknown;

        public Plugin(string dllPath)
        {
            // The break keeps only the first match in type order, so any further plug-in class in
            // the same assembly is never created.
            foreach (Type t in Assembly.LoadFrom(dllPath).GetTypes())
            {
                PluginAttribute attribute = (PluginAttribute)Attribute.GetCustomAttribute(t, typeof(PluginAttribute));
                if (attribute != null && typeof(IPlugin).IsAssignableFrom(t))
                {
                    pluginInterface = (IPlugin)Activator.CreateInstance(t);
                    type = attribute.Type;
                    break;
                }
            }
        }

        public PluginType Type
        {
            get { return type; }
        }

        public IPlugin PluginInterface
        {
            get { return pluginInterface; }
        }

        public int Index
        {
            get { return pluginInterface.Index; }
        }

        public string MenuTitle
        {
            get { return pluginInterface.MenuTitle; }
        }

        public IPluginHost Host
        {
            get { return pluginInterface.Host; }
            set { pluginInterface.Host = value; }
        }
    }
}
