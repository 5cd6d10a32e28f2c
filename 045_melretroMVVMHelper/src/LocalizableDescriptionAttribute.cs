using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace melretro.MVVMHelper
{
    /// <summary>
    /// A Description read from a resource class at the time it is asked for, so it follows the
    /// UI culture: the key is the resource name, the type is the generated resource class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _resourceKey;
        private readonly Type _resourceType;

        public LocalizableDescriptionAttribute(string resourceKey, Type resourceType)
        {
            _resourceKey = resourceKey;
            _resourceType = resourceType;
        }

        public string ResourceKey => _resourceKey;

        public Type ResourceType => _resourceType;

        public override string Description
        {
            get
            {
                if (_resourceType == null || string.IsNullOrEmpty(_resourceKey))
                    return _resourceKey;
                const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                var property = _resourceType.GetProperty(_resourceKey, flags);
                if (property != null && property.PropertyType == typeof(string))
                    return (string)property.GetValue(null, null);
                var manager = _resourceType.GetProperty("ResourceManager", flags)?.GetValue(null, null) as ResourceManager;
                return manager?.GetString(_resourceKey) ?? _resourceKey;
            }
        }
    }
}
