/*
 * One scored item of an evaluation: its detail key, group title, item text, maximum and given
 * scores, a note, and the acting user's id.
 */
namespace Calritra.Hrm.Domains.Models.Store
{
    public class ShopEvaluationTemplateDetails
    {
        public int ShopEvaluationPeriodDetails_ID { get; set; }
        public string GroupTitle { get; set; }
        public string EvaluationItem { get; set; }
        public int MaxScore { get; set; }
        public int ItemScore { get; set; }
        public string ItemDescription { get; set; }
        public int CurrentUserId { get; set; }
    }
}
