/*
 * Exercises TypeConvertor through QuantityConvertor, a subclass that maps the QUANTITY attribute
 * between a string real value and an int controller value and gives no type for any other
 * attribute. The tests cover conversion in both directions, how often the base class asks for the
 * controller type, and the errors raised for values that cannot be converted.
 */
using System;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.TypeConvertors;
using Xunit;

namespace Enterprise.Tests.Part025
{
    public class TypeConvertorTests
    {
        /// <summary>A concrete convertor as the exchange packages derive them: quantities are stored as int.</summary>
        private class QuantityConvertor : TypeConvertor
        {
            /// <summary>
            /// Counts the calls to GetDEControllerAttributeType, so a test can see how often the
            /// base class asks.
            /// </summary>
            public int ControllerTypeAsked;
            public override Type GetDEControllerAttributeType(IAttributeIdentifier attributeIdentifier)
            {
                ControllerTypeAsked++;
                return attributeIdentifier.AttributeName == "QUANTITY" ? typeof(int) : null;
            }
            public override Type GetRealAttributeType(IAttributeIdentifier attributeIdentifier)
            {
                return attributeIdentifier.AttributeName == "QUANTITY" ? typeof(string) : null;
            }
        }

        /// <summary>
        /// Has no Serializable attribute and is used to trigger the rejection.
        /// </summary>
        private class Unserializable { }

        /// <summary>
        /// Builds an identifier for the named attribute on class Part through the shared factory,
        /// passing null as the last argument.
        /// </summary>
        private static IAttributeIdentifier Attribute(string name)
        {
            PublicDataExchangeFactory factory = PublicDataExchangeFactoryManager.PublicDataExchangeFactory;
            return factory.NewAttributeIdentifier(factory.NewClassIdentifier("Part"), name, null);
        }

        [Fact]
        public void ValuesConvertToTheControllerTypeAndBack()
        {
            QuantityConvertor convertor = new QuantityConvertor();
            IAttributeIdentifier quantity = Attribute("QUANTITY");

            // "5" becomes int 5, and int 5 turns back into "5".
            Assert.Equal(5, convertor.RealValueToDEControllerValue(quantity, "5"));
            Assert.Equal("5", convertor.DEControllerValueToRealValue(quantity, 5));
            Assert.Equal("Bracket", convertor.RealValueToDEControllerValue(Attribute("DESCRIPTION"), "Bracket"));
        }

        [Fact]
        public void TheControllerTypeIsAskedOncePerAttribute()
        {
            QuantityConvertor convertor = new QuantityConvertor();
            IAttributeIdentifier description = Attribute("DESCRIPTION");
            convertor.RealValueToDEControllerValue(description, "a");
            convertor.RealValueToDEControllerValue(description, "b");
            // Two calls for one attribute ask the subclass only once, even though it answered
            // null.
            Assert.Equal(1, convertor.ControllerTypeAsked);
        }

        [Fact]
        public void UnserializableValuesAreRejected()
        {
            // The plain base convertor throws a bare Exception with this message.
            // QuantityConvertor instead fails while converting the value to int and throws
            // InvalidCastException.
            Exception ex = Assert.Throws<Exception>(() => new TypeConvertor().RealValueToDEControllerValue(Attribute("DATA"), new Unserializable()));
            Assert.Equal("Package types must be serialized", ex.Message);
            Assert.Throws<InvalidCastException>(() => new QuantityConvertor().RealValueToDEControllerValue(Attribute("QUANTITY"), new Unserializable()));
        }
    }
}
