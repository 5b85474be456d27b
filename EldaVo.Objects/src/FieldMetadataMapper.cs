using System;
using System.Collections.Generic;
using EldaVo.ObjectModel;
using System.Reflection;

namespace EldaVo.Objects
{
    /// <summary>
    /// Encapsulates mapping fields of one instance to the field metadata of another (IMetadataEditor and FieldKeyAttribute based) instance.
    /// 
    /// Field mappings are defined using the FieldKeyAttribute attribute on the interface/base class 
    /// that defines the properties to be bound to and the property itself on the class being mapped to.
    /// 
    /// E.g.
    /// 
    ///    // Resolves to a reference InstanceType class
    ///    public sealed class InstanceType : IMetadataEditor
    ///    {
    ///       // Maps to a FieldKeyAttribute decorated Age property of InterfaceType
    ///       public Int32 Age { get; set; }
    ///    }
    /// 
    ///    // Resolves to the reference InterfaceType
    ///    // Any class that uses InterfaceType (e.g. InstanceType) will yield a field mapping that binds
    ///    // the 'Age' property of InstanceType to the -1 FieldKey of InterfaceType (i.e. 'Age').
    ///    // Note: FieldKeys are specified as constant due to the nature of attributes.
    ///    public interface InterfaceType 
    ///    {
    ///       [FieldKeyAttribute(-1)]
    ///       Int32 Age { get; }
    ///    }
    /// </summary>
    public class FieldMetadataMapper : IMetadataEditor, IMetadataAccessor
    {
        private Object instanceBinding;
        private IDictionary<String, PropertyInfo> metadataMap;

        /// <summary>
        /// Maps each FieldKey on public properties of the given type to the same-named, same-typed
        /// property of the bound instance; the first mapping for a key wins.
        /// </summary>
        private void AddFieldMetadataEntries(Type type)
        {
            PropertyInfo[] metadataInterfaceBindings = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            FieldKeyAttribute[] fieldKeyAttributes = null;
            foreach (PropertyInfo interfaceProperty in metadataInterfaceBindings)
            {
                fieldKeyAttributes = (FieldKeyAttribute[])interfaceProperty.GetCustomAttributes(typeof(FieldKeyAttribute), true);
                if (fieldKeyAttributes != null && fieldKeyAttributes.Length > 0)
                {
                    foreach (var fieldKeyAttribute in fieldKeyAttributes)
                    {
                        if (!this.metadataMap.ContainsKey(fieldKeyAttribute.FieldKey))
                        {
                            // If the instance has no matching property, null is stored and later
                            // get, set or type calls on that key throw.
                            this.metadataMap.Add(fieldKeyAttribute.FieldKey, this.instanceBinding.GetType().GetProperty(interfaceProperty.Name, interfaceProperty.PropertyType));
                        }
                    }
                }
            }
        }

        public FieldMetadataMapper(Object instanceBinding, Type fieldMetadataType)
        {
            this.instanceBinding = instanceBinding;
            this.metadataMap = new Dictionary<String, PropertyInfo>();
            this.AddFieldMetadataEntries(fieldMetadataType);
        }

        /// <summary>
        /// Scans every interface the instance implements; properties declared only on the class
        /// itself are not mapped.
        /// </summary>
        public FieldMetadataMapper(Object instanceBinding)
        {
            this.instanceBinding = instanceBinding;
            this.metadataMap = new Dictionary<String, PropertyInfo>();
            foreach (Type type in instanceBinding.GetType().GetInterfaces())
            {
                AddFieldMetadataEntries(type);
            }
        }

        public Object GetFieldValue(String metadataKey)
        {
            return this.GetFieldValue(metadataKey, null);
        }

        public Object GetFieldValue(String metadataKey, Object defaultValue)
        {
            PropertyInfo property = null;
            Object retValue = defaultValue;
            // Unmapped keys yield defaultValue instead of throwing.
            if (this.metadataMap.TryGetValue(metadataKey, out property))
            {
                // The mapped property needs a public getter, or GetGetMethod returns null and this
                // call throws.
                retValue = property.GetGetMethod().Invoke(this.instanceBinding, null);
            }
            return retValue;
        }

        /// <summary>
        /// Returns null for an unmapped key.
        /// </summary>
        public Type GetFieldType(String metadataKey)
        {
            if (this.metadataMap.ContainsKey(metadataKey))
            {
                return this.metadataMap[metadataKey].PropertyType;
            }
            return null;
        }

        public IEnumerable<String> Keys 
        {
            get
            {
                return this.metadataMap.Keys;
            }
        }

        /// <summary>
        /// Unmapped keys are ignored; a mapped read-only property makes GetSetMethod return null
        /// and throws.
        /// </summary>
        public void SetFieldValue(String metadataKey, Object value)
        {
            PropertyInfo property = null;
            if (this.metadataMap.TryGetValue(metadataKey, out property))
            {
                property.GetSetMethod().Invoke(this.instanceBinding, new Object[] { value });
            }
        }
    }
}
