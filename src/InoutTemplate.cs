/*
 * Named shift template with two in times and two out times, all held as text, keyed by
 * InOutTemplate_ID.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class InoutTemplate
    {
        public long InOutTemplate_ID { get; set; }
        public string TemplateName { get; set; }
        public string TimeIn1 { get; set; }
        public string TimeIn2 { get; set; }
        public string TimeOut1 { get; set; }
        public string TimeOut2 { get; set; }
    }
}
