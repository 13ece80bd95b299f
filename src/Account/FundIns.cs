/*
 * Input shape for a fund entry: the acting user, a description, account, department and type ids,
 * a decimal price, and a date kept as text rather than a DateTime.
 */
namespace Calritra.Hrm.Domains.Models.Account
{
    public class FundIns
    {
        public int CurrentUserId { get; set; }
        public string FundDesc { get; set; }
        public int MainAccount_ID { get; set; }
        public int DepartmentInfo_ID { get; set; }
        public decimal FundPrice { get; set; }
        public int FundTypes_ID { get; set; }
        public string FundDate { get; set; }
    }
}
