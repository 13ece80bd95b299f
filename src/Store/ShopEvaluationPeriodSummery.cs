/*
 * Summary row per person and period: responsible name, month name, warehouse, group, grade and
 * grade title as text, one integer final score and the employment date as text. Unlike the detail
 * row, it has no MaxScore.
 */
namespace Calritra.Hrm.Domains.Models.Store
{
    public class ShopEvaluationPeriodSummery
    {
        public string ResponsibleFullNameWithID { get; set; }
        public string MonthNameSh { get; set; }
        public long EvaluationPeriod_ID { get; set; }
        public string WareHouseTitle { get; set; }
        public long PersonInfo_ID { get; set; }
        public string UserGroupName { get; set; }
        public string Grade { get; set; }
        public string GradeTitle { get; set; }
        public int FinalScore { get; set; }
        public string EmploymentDate { get; set; }
    }
}
