/*
 * Lets a property carry a display name for PropertyGrid. The converter rebuilds the property list,
 * wrapping each descriptor so DisplayName is read from PropertyDisplayNameAttribute when present.
 * All other members forward to the wrapped descriptor, so values, read-only state, category and
 * editors stay unchanged. SettingsTests reads names such as "動作ログの保存" through
 * TypeDescriptor.GetConverter(settings).GetProperties.
 */
using System;
using System.ComponentModel;

namespace XmlSettings {
    /// <summary>
    /// PropertyGridに表示するプロパティ名
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyDisplayNameAttribute : Attribute {
        public PropertyDisplayNameAttribute(string name) {
            this.PropertyDisplayName = name;
        }

        public string PropertyDisplayName { get; private set; }
    }

    /// <summary>
    /// プロパティの表示名をPropertyDisplayName属性の名前にする
    /// </summary>
    public class PropertyDisplayConverter : ExpandableObjectConverter {
        /// <summary>
        /// The base ExpandableObjectConverter supplies the type's usual descriptors, and each one
        /// is wrapped in the same order.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
            // A null array gives an empty collection that can still be added to.
            PropertyDescriptorCollection collection = new PropertyDescriptorCollection(null);
            foreach(PropertyDescriptor pd in base.GetProperties(context, value, attributes)) {
                collection.Add(new DisplayNamePropertyDescriptor(pd));
            }
            return collection;
        }

        class DisplayNamePropertyDescriptor : PropertyDescriptor {
            PropertyDescriptor _pd;

            /// <summary>
            /// base(pd) copies the name and attributes, so Category and Editor still come from the
            /// original attributes. SettingsTests checks both.
            /// </summary>
            public DisplayNamePropertyDescriptor(PropertyDescriptor pd)
                : base(pd) {
                _pd = pd;
            }

            public override string DisplayName {
                get {
                    // Indexing by type yields null when the property lacks the attribute, and the
                    // original display name is then kept.
                    PropertyDisplayNameAttribute attr = (PropertyDisplayNameAttribute)_pd.Attributes[typeof(PropertyDisplayNameAttribute)];
                    return attr == null ? _pd.DisplayName : attr.PropertyDisplayName;
                }
            }

            /// <summary>
            /// The abstract members below all delegate, so reading and writing a value through the
            /// wrapper acts on the real property.
            /// </summary>
            public override Type ComponentType { get { return _pd.ComponentType; } }
            public override bool IsReadOnly { get { return _pd.IsReadOnly; } }
            public override Type PropertyType { get { return _pd.PropertyType; } }
            public override bool CanResetValue(object component) { return _pd.CanResetValue(component); }
            public override object GetValue(object component) { return _pd.GetValue(component); }
            public override void ResetValue(object component) { _pd.ResetValue(component); }
            public override void SetValue(object component, object value) { _pd.SetValue(component, value); }
            public override bool ShouldSerializeValue(object component) { return _pd.ShouldSerializeValue(component); }
        }
    }
}
