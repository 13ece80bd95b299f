/*
 * Extends PersonIds with the key of one salary detail row.
 */
using Calritra.Core.Domains.Models.Users;

namespace Calritra.Hrm.Domains.Models
{
    public class SalaryDetailParams:PersonIds
    {
        public long SalaryDetails_ID { get; set; }
    }
}
