/*
 * Plain data shape for a fund row: its key, a description, a whole-number price, a date kept as
 * text and a further description.
 */
namespace Calritra.Hrm.Domains.Models.Account
{
    public class DeletedFund
    {
        public long Funds_ID { get; set; }
        public string FundDesc { get; set; }
        public long FundPrice { get; set; }
        public string FundDate { get; set; }
        public string Description { get; set; }
    }
}
