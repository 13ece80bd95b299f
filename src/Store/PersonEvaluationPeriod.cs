/*
 * One evaluation period row for a person: its key, creation and evaluation dates as text, the
 * responsible person's name, the department and the template title.
 */
namespace Calritra.Hrm.Domains.Models.Store
{
    public class PersonEvaluationPeriod
    {
        public long ShopEvaluationPeriod_ID { get; set; }
        public string CreateDate { get; set; }
        public string ShopEvaluationDate { get; set; }
        public string ResponsibleFullNameWithID { get; set; }
        public string DepName { get; set; }
        public string ShopEvaluationTemplateTitle { get; set; }
    }
}
