/*
 * Apple in-app purchase payload that pairs an order identifier with an integer price.
 */
namespace TELREVO.Model
{
    public class ApplePurchaseModel
    {
        public string OrderId { get; set; }

        public int Price { get; set; }
    }
}
