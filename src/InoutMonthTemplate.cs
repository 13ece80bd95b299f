/*
 * Read model for one day of a person's monthly attendance sheet: the date and weekday name, the
 * template's planned in and out times, up to two recorded in/out pairs each with a type name, plus
 * a colour value.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class InoutMonthTemplate
    {
        public string FullNameWithID { get; set; }
        public string WorkDate { get; set; }
        public string WorkDayName { get; set; }
        public string TemplateName { get; set; }
        public string InTime1 { get; set; }
        public string InTime2 { get; set; }
        public string OutTime1 { get; set; }
        public string OutTime2 { get; set; }
        /// <summary>
        /// InOut_ID is a string here, unlike the long Inout_ID in InOutMonthTemplateUpdate, so
        /// passing it there needs a parse.
        /// </summary>
        public string InOut_ID { get; set; }
        public string In1 { get; set; }
        public string Out1 { get; set; }
        public string TypeName1 { get; set; }
        public string In2 { get; set; }
        public string Out2 { get; set; }
        public string TypeName2 { get; set; }
        public long TempId { get; set; }
        public string Color { get; set; }
    }
}
