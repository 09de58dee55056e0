using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Data.Entity;


namespace QCDatabase
{
    /// <summary>
    /// At most one instance is allowed per field or property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class FieldEditAttribute : Attribute
    {
        private FieldEditAttributeType _attributeType;
        private bool _isEditVisible;

        public FieldEditAttribute()
        {
        }

        public FieldEditAttributeType AttributeType
        {
            get { return _attributeType; }
            set { _attributeType = value; }
        }
        public bool IsEditVisible
        {
            get { return _isEditVisible; }
            set { _isEditVisible = value; }
        }
    }

    public abstract class QCDbItem
    {
        public abstract bool RefreshFromDb(QCData ctx, bool recursive = false);
        public abstract string GetForeignSQL(string ForeignKeyBase = "");

        public FieldEditAttribute GetFieldEditAttribute(MemberInfo t)
        {
            // This returns null when the field or property has no FieldEditAttribute, and the cast
            // keeps that null, so callers must check for it.
            Attribute attr = t.GetCustomAttribute(typeof(FieldEditAttribute));
            return (FieldEditAttribute)attr;
        }
    }
}
