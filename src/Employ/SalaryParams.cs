/*
 * Extends PersonIds with an optional salary key that can be left null.
 */
using Calritra.Core.Domains.Models.Users;

namespace Calritra.Hrm.Domains.Models.Employ
{
    public class SalaryParams: PersonIds
    {
        public long? Salary_ID { get; set; }
    }
}
