/*
 * Reuses every FundIns field and adds the key of an existing fund row.
 */
namespace Calritra.Hrm.Domains.Models.Account
{
    public class FundEdit : FundIns
    {
        public long Funds_ID { get; set; }
    }
}
