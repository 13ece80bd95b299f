/*
 * Adds the in/out row key and the acting user's id to every InoutTemplate field.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class InOutMonthTemplateUpdate : InoutTemplate
    {
        public long Inout_ID { get; set; }
        public long CurrentUserID { get; set; }

    }
}
