/*
 * One salary line: an amount, a title, a numeric price type and an order number.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class SalaryDetailsReport
    {
        public long Price { get; set; }
        public string Title { get; set; }
        public int PriceType { get; set; }
        public int OrderNo { get; set; }
    }
}
