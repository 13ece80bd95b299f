/*
 * Request input pairing the acting user's id with a salary record key.
 */
namespace Calritra.Hrm.Domains.Models.Employ
{
    public class PersonelRecordParams
    {
        public long CurrentUserId { get; set; }
        public long Salary_ID { get; set; }
    }
}
