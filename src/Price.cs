/*
 * An amount of soft or hard money.
 */
using Swensen;

namespace Clicker
{
    public class Price
    {
        public BigInt priceValue;
        public MoneyType priceType;
    }
}
