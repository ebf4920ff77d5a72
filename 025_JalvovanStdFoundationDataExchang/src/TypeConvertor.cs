/*
 * Converts attribute values between a real SDK type and the type stored in the data exchange
 * package, using Convert.ChangeType. Subclasses supply the target type of each attribute by
 * overriding the two type lookup methods. InternalGetAttributeType calls each lookup at most once
 * per attribute and direction, and caches the result in a dictionary. When a lookup yields null,
 * the value is converted to its own runtime type.
 */
using System;
using System.Collections.Generic;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.TypeConvertors
{
    /// <summary>
    /// Базовый класс для типовых преобразователей свойств из файлового представления в типы данных SDK и обратно
    /// </summary>
    public class TypeConvertor : ITypeConvertor
    {
        /// <summary>
        /// Sentinel type marking a cache slot that has not been resolved yet; null is kept apart
        /// from it and means the lookup was made and returned null.
        /// </summary>
        private class EmptyType
        {
        }
        private class InternalAttributeTypes
        {
            /// <summary>
            /// Определяем реальный тип атрибута
            /// </summary>
            private Type realType;
            public Type RealType
            {
                get
                {
                    return realType;
                }
                set
                {
                    // Each slot can be filled only once after leaving the sentinel, so a cached
                    // type is never silently replaced.
                    if (realType != null && realType != typeof(EmptyType))
                        throw new Exception("The raw type for attribute is already defined");
                    realType = value;
                }
            }

            /// <summary>
            /// Определяем тип атрибута, который используется для сохранения данных в папке обмена
            /// </summary>
            private Type controllerType;
            public Type ControllerType
            {
                get
                {
                    return controllerType;
                }
                set
                {
                    if (controllerType != null && controllerType != typeof(EmptyType))
                        throw new Exception("The raw type for attribute is already defined");
                    controllerType = value;
                }
            }
        }

        /// <summary>
        /// Cache keyed by attribute identifier, holding one entry per identifier seen by either
        /// conversion direction.
        /// </summary>
        private  Dictionary<IAttributeIdentifier, InternalAttributeTypes> attributeTypes = new Dictionary<IAttributeIdentifier, InternalAttributeTypes>();

        #region Реализация ITypeConvertor

        /// <summary>
        /// Base lookup returns null, so unless overridden every value keeps its own runtime type.
        /// </summary>
        public virtual Type GetDEControllerAttributeType(IAttributeIdentifier attributeIdentifier)
        {
            return null;
        }
        public virtual Type GetRealAttributeType(IAttributeIdentifier attributeIdentifier)
        {
            return null;
        }

        /// <summary>
        /// Се вычисления производятся в кэшем типов атрибутов
        /// </summary>
        public virtual object RealValueToDEControllerValue(IAttributeIdentifier attributeIdentifier, object value)
        {
            Type type = InternalGetAttributeType(attributeIdentifier, true);
            if (type == null)
            {
                // A null value throws NullReferenceException here when no type was resolved.
                type = value.GetType();
            }

            // For example, an int 5 with a resolved controller type of string becomes "5";
            // incompatible types make ChangeType throw.
            object resValue = Convert.ChangeType(value, type);
            // The serializable check is made only in this direction, on the converted value stored
            // in the package.
            if (!resValue.GetType().IsSerializable)
                throw new Exception("Package types must be serialized");

            return resValue;
        }
        public virtual object DEControllerValueToRealValue(IAttributeIdentifier attributeIdentifier, object value)
        {
            // Looks up the real type side of the same cache entry.
            Type type = InternalGetAttributeType(attributeIdentifier, false);
            if (type == null)
            {
                type = value.GetType();
            }

            return Convert.ChangeType(value, type);
        }

        #endregion

        private Type InternalGetAttributeType(IAttributeIdentifier attributeIdentifier, bool isGetControllerType)
        {
            Type resType = null;
            InternalAttributeTypes foundTypes;
            if (!attributeTypes.TryGetValue(attributeIdentifier, out foundTypes))
            {
                foundTypes = new InternalAttributeTypes();
                // Both slots start as the sentinel so that either direction can trigger its own
                // lookup later.
                foundTypes.ControllerType = new EmptyType().GetType();
                foundTypes.RealType = new EmptyType().GetType();
                attributeTypes[attributeIdentifier] = foundTypes;
            }

            if (isGetControllerType)
            {
                // A null lookup result is stored too, so the overridden lookup is not called again
                // for this attribute.
                if (foundTypes.ControllerType == typeof(EmptyType))
                {
                    resType = GetDEControllerAttributeType(attributeIdentifier);
                    foundTypes.ControllerType = resType;
                }
                else
                {
                    resType = foundTypes.ControllerType;
                }
            }
            else
            {
                if (foundTypes.RealType == typeof(EmptyType))
                {
                    resType = GetRealAttributeType(attributeIdentifier);
                    foundTypes.RealType = resType;
                }
                else
                {
                    resType = foundTypes.RealType;
                }
            }

            return resType;
        }
    }
}
