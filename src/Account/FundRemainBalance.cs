/*
 * Holds a remaining balance for a main account, with an item description and a date stored as a
 * number.
 */
namespace Calritra.Hrm.Domains.Models.Account
{
    public class FundRemainBalance
    {
        public long MainAcccount_ID { get; set; }
        public long Remainbalance { get; set; }
        public string ItemDesc { get; set; }
        public long SanadDateSh { get; set; }
    }
}
