// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): the design-time converters of Vector3, Quaternion and Color.
// They turn a value into "1, 2, 3" and back, and let a PropertyGrid expand it into its components and
// rebuild it when one is edited.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Converts a struct to and from a list of its members' values (separated by the culture's list
    /// separator) and exposes those members (fields or properties) as expandable sub-items.
    /// </summary>
    internal abstract class MemberwiseConverter : ExpandableObjectConverter
    {
        private static readonly HashSet<Type> described = new HashSet<Type>();
        private readonly Type type;
        private readonly string[] names;

        protected MemberwiseConverter(Type type, params string[] names)
        {
            this.type = type;
            this.names = names;
            lock (described)
            {
                if (described.Add(type))
                    TypeDescriptor.AddProvider(new MemberwiseDescriptionProvider(TypeDescriptor.GetProvider(type)), type);
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            culture = culture ?? CultureInfo.CurrentCulture;
            string[] parts = text.Split(new[] { culture.TextInfo.ListSeparator }, StringSplitOptions.None);
            if (parts.Length != names.Length)
                throw new ArgumentException(string.Format("'{0}' is not a valid {1}: expected {2} values.", text, type.Name, names.Length));
            object result = Activator.CreateInstance(type);
            for (int i = 0; i < names.Length; i++)
            {
                TypeConverter converter = TypeDescriptor.GetConverter(MemberType(names[i]));
                SetMember(result, names[i], converter.ConvertFromString(context, culture, parts[i].Trim()));
            }
            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string) || value == null || value.GetType() != type)
                return base.ConvertTo(context, culture, value, destinationType);
            culture = culture ?? CultureInfo.CurrentCulture;
            string[] parts = new string[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                TypeConverter converter = TypeDescriptor.GetConverter(MemberType(names[i]));
                parts[i] = converter.ConvertToString(context, culture, GetMember(value, names[i]));
            }
            return string.Join(culture.TextInfo.ListSeparator + " ", parts);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            object result = Activator.CreateInstance(type);
            foreach (string name in names)
                SetMember(result, name, propertyValues[name]);
            return result;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptor[] items = new PropertyDescriptor[names.Length];
            for (int i = 0; i < names.Length; i++)
                items[i] = new MemberDescriptor(this, names[i]);
            return new PropertyDescriptorCollection(items);
        }

        private MemberInfo Member(string name)
        {
            return (MemberInfo)type.GetField(name) ?? type.GetProperty(name);
        }

        private Type MemberType(string name)
        {
            MemberInfo member = Member(name);
            return member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
        }

        private object GetMember(object target, string name)
        {
            MemberInfo member = Member(name);
            return member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target, null);
        }

        /// <summary>Sets a member of a boxed struct in place.</summary>
        private void SetMember(object target, string name, object value)
        {
            MemberInfo member = Member(name);
            value = Convert.ChangeType(value, MemberType(name), CultureInfo.InvariantCulture);
            if (member is FieldInfo)
                ((FieldInfo)member).SetValue(target, value);
            else
                ((PropertyInfo)member).SetValue(target, value, null);
        }

        /// <summary>One component of the struct as a sub-item of the property grid.</summary>
        private class MemberDescriptor : PropertyDescriptor
        {
            private readonly MemberwiseConverter owner;

            public MemberDescriptor(MemberwiseConverter owner, string name)
                : base(name, null)
            {
                this.owner = owner;
            }

            public override Type ComponentType { get { return owner.type; } }
            public override Type PropertyType { get { return owner.MemberType(Name); } }
            public override bool IsReadOnly { get { return false; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return true; }

            public override object GetValue(object component)
            {
                return owner.GetMember(component, Name);
            }

            public override void SetValue(object component, object value)
            {
                owner.SetMember(component, Name, value);
                OnValueChanged(component, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Makes TypeDescriptor.GetProperties of the struct list the members its MemberwiseConverter names,
    /// fields included (Mono's PropertyGrid rebuilds an edited struct from those); added on first use of the converter.
    /// </summary>
    internal class MemberwiseDescriptionProvider : TypeDescriptionProvider
    {
        public MemberwiseDescriptionProvider(TypeDescriptionProvider parent)
            : base(parent)
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new Descriptor(base.GetTypeDescriptor(objectType, instance));
        }

        private class Descriptor : CustomTypeDescriptor
        {
            public Descriptor(ICustomTypeDescriptor parent)
                : base(parent)
            {
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return GetProperties(null);
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return GetConverter().GetProperties(null, null, attributes);
            }
        }
    }
}
