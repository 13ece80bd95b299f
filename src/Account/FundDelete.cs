/*
 * Pairs a fund key with the acting user's id.
 */
namespace Calritra.Hrm.Domains.Models.Account
{
    public class FundDelete
    {
        public long Funds_ID { get; set; }
        public long CurrentUserId { get; set; }
    }
}
