/*
 * Names one shop evaluation period and the acting user's id.
 */
namespace Calritra.Hrm.Domains.Models.Store
{
    public class FinalizeEvalParam
    {
        public int ShopEvaluationPeriod_ID { get; set; }
        public int CurrentUserId { get; set; }
    }
}
