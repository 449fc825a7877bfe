/*
 * Checks that TypeValue.SetValue turns a value into the type of the property it is given: text
 * "True" becomes a bool, an enum name becomes the enum, and the number 42 becomes "42" on a string
 * property. Text that does not parse leaves the property as it was, with no exception.
 */
using Xunit;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// TypeValue.SetValue sets a model's property from text, whatever the property's type.
    /// </summary>
    public class TypeValueTests
    {
        [Fact]
        public void SetValue_ConvertsTextForBoolAndEnumProperties_AndLeavesBadTextUnset()
        {
            var trade = new Trade();
            TypeValue.SetValue(typeof(Trade).GetProperty("IsDemo"), trade, "True");
            TypeValue.SetValue(typeof(Trade).GetProperty("ShipStatus"), trade, ShipStatusEnum.已发货.ToString());
            // The int 42 is converted to the text "42" for the string property.
            TypeValue.SetValue(typeof(Trade).GetProperty("TradeNo"), trade, 42);
            // IsDemo already holds true from the earlier call, so the assertion of true shows that
            // "maybe" neither throws nor resets the value.
            TypeValue.SetValue(typeof(Trade).GetProperty("IsDemo"), trade, "maybe");

            Assert.True(trade.IsDemo);
            Assert.Equal(ShipStatusEnum.已发货, trade.ShipStatus);
            Assert.Equal("42", trade.TradeNo);
        }
    }
}
