/*
 * Read model for one fund listing row: each stored id sits beside its display name (account,
 * department, fund type), the dates are text and the price is decimal. IsOk, AllowDelete and
 * AllowEdit arrive as numbers rather than booleans, so callers must compare them against values
 * instead of testing them as flags.
 */
namespace Calritra.Hrm.Domains.Models.Account
{
    public class FundList
    {
        public long Funds_ID { get; set; }
        public long CreateUserID { get; set; }
        public string CreateDate { get; set; }
        public string FundDesc { get; set; }
        public long MainAccount_ID { get; set; }
        public string AccountName { get; set; }
        public long DepartmentInfo_ID { get; set; }
        public string DepName { get; set; }
        public decimal FundPrice { get; set; }
        public long FundTypes_ID { get; set; }
        public string FundTypesTitle { get; set; }
        public string FundDate { get; set; }
        public long IsOk { get; set; }
        public int AllowDelete { get; set; }
        public int AllowEdit { get; set; }
    }
}
