/*
 * Two shapes for shop evaluation periods. ShopEvaluationPeriod is a read row joining the period
 * with its template, three people (manager, visitor, responsible) by int id and display name, the
 * warehouse title and score totals. ShopEvaluationPeriodInsParams is the creation input and uses
 * long ids.
 */
namespace Calritra.Hrm.Domains.Models.Store
{
    public class ShopEvaluationPeriod
    {
        public long ShopEvaluationPeriod_ID { get; set; }
        public long ShopEvaluationTemplate_ID { get; set; }
        public bool IsFinalized { get; set; }
        public bool IsForced { get; set; }
        public string CreateDate { get; set; }
        public string ShopEvaluationDate { get; set; }
        public string ShopEvaluationTemplateTitle { get; set; }
        public int StoreManagerPersonInfo_ID { get; set; }
        public int VisiotrPersonInfo_ID { get; set; }
        public int ResponsiblePersonInfo_ID { get; set; }
        public string ManagerFullNameWithID { get; set; }
        public string VisitorFullNameWithID { get; set; }
        public string ResponsibleFullNameWithID { get; set; }
        public string WareHouseTitle { get; set; }
        /// <summary>
        /// MaxScore and SumScore sit side by side, with no check here that SumScore stays within
        /// MaxScore.
        /// </summary>
        public int MaxScore { get; set; }
        public int SumScore { get; set; }

    }

    public class ShopEvaluationPeriodInsParams
    {
        /// <summary>
        /// The three person ids may be null, while the template, warehouse and creator ids are
        /// non-nullable and default to 0 when not set.
        /// </summary>
        public long? StoreManagerPersonInfo_ID { get; set; }
        public long CreateUserID { get; set; }
        public long? VisiotrPersonInfo_ID { get; set; }
        public long? ResponsiblePersonInfo_ID { get; set; }
        public long ShopEvaluationTemplate_ID { get; set; }
        public long WareHouse_ID { get; set; }
        public string ShopEvaluationDate { get; set; }
    }
}
