/*
 * Supplies a property-grid category attribute whose shown name comes from string resources
 * embedded in this assembly. CategoryAttribute hands its key to GetLocalizedString, which forwards
 * it to ResourceHelper. ResourceHelper creates one shared ResourceManager on first use.
 */
using System;
using System.Reflection;

namespace Velvovik.WinFormsUI.Docking
{
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        public LocalizedCategoryAttribute(string key)
            : base(key)
        {
        }

        /// <summary>
        /// CategoryAttribute calls this with the key given to the constructor. If the lookup
        /// returns null, the base class shows the key itself.
        /// </summary>
        protected override string GetLocalizedString(string key)
        {
            return ResourceHelper.GetString(key);
        }
    }

    /// <summary>
    /// Lazily built access to the "Velvovik.WinFormsUI.Docking.Strings" resources embedded in this
    /// assembly.
    /// </summary>
    internal static class ResourceHelper
    {
        private static System.Resources.ResourceManager _resourceManager;

        private static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built on the first lookup and reused by every later one.
                if (_resourceManager == null)
                    _resourceManager = new System.Resources.ResourceManager("Velvovik.WinFormsUI.Docking.Strings", typeof(ResourceHelper).Assembly);

                return _resourceManager;
            }
        }

        public static string GetString(string name)
        {
            // ResourceManager.GetString returns null for a name that has no entry.
            return ResourceManager.GetString(name);
        }
    }
}
