// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;

namespace Telerik.WinControls
{
    /// <summary>Names a value kept in a RadObject's property store.</summary>
    public class RadProperty
    {
        private RadProperty(string name, Type propertyType, Type ownerType, object defaultValue)
        {
            Name = name;
            PropertyType = propertyType;
            OwnerType = ownerType;
            DefaultValue = defaultValue;
        }

        public string Name { get; }
        public Type PropertyType { get; }
        public Type OwnerType { get; }
        public object DefaultValue { get; }

        public static RadProperty Register(string name, Type propertyType, Type ownerType, object defaultValue)
        {
            return new RadProperty(name, propertyType, ownerType, defaultValue);
        }

        public override string ToString() => OwnerType.Name + "." + Name;
    }

    [Flags]
    public enum ValueResetFlags { None = 0, Local = 1, Style = 2, Animation = 4, Binding = 8, All = Local | Style | Animation | Binding }

    public enum ValueUpdateResult { NotUpdated, Updated, Canceled }

    public class RadPropertyChangedEventArgs : EventArgs
    {
        public RadPropertyChangedEventArgs(RadProperty property, object oldValue, object newValue)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public RadProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public delegate void RadPropertyChangedEventHandler(object sender, RadPropertyChangedEventArgs e);

    /// <summary>
    /// An object with a property store: local values over the properties' defaults. Every change,
    /// set or reset, goes through OnPropertyChanged, where subclasses push it on (e.g. to a native control).
    /// </summary>
    public class RadObject : IDisposable
    {
        private readonly Dictionary<RadProperty, object> values = new Dictionary<RadProperty, object>();

        public event RadPropertyChangedEventHandler RadPropertyChanged;

        private bool disposed;

        public virtual object GetValue(RadProperty property)
        {
            return values.TryGetValue(property, out object value) ? value : property.DefaultValue;
        }

        public virtual ValueUpdateResult SetValue(RadProperty property, object value)
        {
            object old = GetValue(property);
            values[property] = value;
            if (Equals(old, value))
            {
                return ValueUpdateResult.NotUpdated;
            }
            OnPropertyChanged(new RadPropertyChangedEventArgs(property, old, value));
            return ValueUpdateResult.Updated;
        }

        public ValueUpdateResult ResetValue(RadProperty property)
        {
            return ResetValue(property, ValueResetFlags.All);
        }

        public virtual ValueUpdateResult ResetValue(RadProperty property, ValueResetFlags flags)
        {
            // There are no theme styles here: a value set from code also stands for a style's value.
            if ((flags & (ValueResetFlags.Local | ValueResetFlags.Style)) == 0 || !values.TryGetValue(property, out object old))
            {
                return ValueUpdateResult.NotUpdated;
            }
            values.Remove(property);
            if (!Equals(old, property.DefaultValue))
            {
                OnPropertyChanged(new RadPropertyChangedEventArgs(property, old, property.DefaultValue));
            }
            return ValueUpdateResult.Updated;
        }

        protected virtual void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            RadPropertyChanged?.Invoke(this, e);
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            DisposeManagedResources();
        }

        protected virtual void DisposeManagedResources()
        {
        }
    }
}
