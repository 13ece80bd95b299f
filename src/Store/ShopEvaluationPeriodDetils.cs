/*
 * Per-person result row in a shop evaluation: responsible name, warehouse, template title, group,
 * period key and month name, the maximum and achieved scores, and a grade with its title, both as
 * text.
 */
namespace Calritra.Hrm.Domains.Models.Store
{
    public class ShopEvaluationPeriodDetils
    {
        public string ResponsibleFullNameWithID { get; set; }
        public string WareHouseTitle { get; set; }
        public string ShopEvaluationTemplateTitle { get; set; }
        public int MaxScore { get; set; }
        public long PersonInfo_ID { get; set; }
        public string UserGroupName { get; set; }
        public int EvaluationPeriod_ID { get; set; }
        public string MonthNameSh { get; set; }
        public int SumScore { get; set; }
        public string GradeTitle { get; set; }
        public string Grade { get; set; }
    }
}
