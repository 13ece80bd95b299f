using System.Linq;
using Calritra.Hrm.Domains.Models.Store;
using Calritra.Hrm.Domains.Repositories;
using Xunit;

namespace Calritra.Hrm.Tests
{
    public class StoreRepositoryTests
    {
        private readonly StoreRepository store = new StoreRepository(StandIn.NewDatabase());

        // Maryam creates an evaluation of the central store that Omid makes, for Sara; the template's items are worth 10, 10, 5 and 15.
        private long Evaluate(params int[] scores)
        {
            var evaluation = store.ShopEvaluationPeriodInsert(new ShopEvaluationPeriodInsParams { CreateUserID = 4, StoreManagerPersonInfo_ID = 1, VisiotrPersonInfo_ID = 5, ResponsiblePersonInfo_ID = 2, WareHouse_ID = 1, ShopEvaluationDate = "2026-12-12", ShopEvaluationTemplate_ID = 1 }).Single().Id;
            var items = store.GetShopEvaluationTemplateDetails(evaluation);
            Assert.Equal(new[] { 10, 10, 5, 15 }, items.Select(i => i.MaxScore));
            // Items are saved one at a time by user 5, and each save must return a nonzero Id.
            for (var i = 0; i < items.Count; i++)
            {
                items[i].ItemScore = scores[i];
                items[i].CurrentUserId = 5;
                Assert.NotEqual(0, store.SaveEvalResponce(items.GetRange(i, 1)).Single().Id);
            }
            // The period ID is an int here, so the long Id is cast; finalizing returns the
            // evaluation's Id.
            Assert.Equal(evaluation, store.FinalizedEval(new FinalizeEvalParam { ShopEvaluationPeriod_ID = (int)evaluation, CurrentUserId = 5 }).Single().Id);
            return evaluation;
        }

        [Fact]
        public void AnEvaluationIsScoredFinalizedAndListed()
        {
            var created = Evaluate(8, 9, 5, 12);
            var evaluation = store.GetShopEvaluationPeriods(4).Single(e => e.ShopEvaluationPeriod_ID == created);

            // 8+9+5+12 gives the sum 34 out of a maximum of 40.
            Assert.Equal((true, "Central store", "Omid Rahimi (5)", 40, 34), (evaluation.IsFinalized, evaluation.WareHouseTitle, evaluation.VisitorFullNameWithID, evaluation.MaxScore, evaluation.SumScore));
            Assert.Equal(new[] { "Shop standards", "Quick check" }, store.GetShopEvaluationTemplates().Select(t => t.Text));
            // User 4 may pick from two warehouses for the ShopEvaluation form.
            Assert.Equal(2, store.GetWarehouses(new Calritra.Core.Domains.Models.Users.UserForm { CurrentUserID = 4, FormName = "ShopEvaluation" }).Count);
            Assert.Equal(2, store.GetEvaluationType(new EvaluationTypeParams { CUrrentUserID = "4" }).Count);
        }

        [Fact]
        public void AScoreAboveTheMaxScoreOrAfterFinalizingAndASecondFinalizingAreRefused()
        {
            var evaluation = store.ShopEvaluationPeriodInsert(new ShopEvaluationPeriodInsParams { CreateUserID = 4, VisiotrPersonInfo_ID = 5, WareHouse_ID = 1, ShopEvaluationDate = "2026-12-12", ShopEvaluationTemplate_ID = 1 }).Single().Id;
            // Index 2 is the item worth at most 5, so a score of 6 is refused.
            var uniform = store.GetShopEvaluationTemplateDetails(evaluation)[2];
            uniform.ItemScore = 6;
            Assert.Equal(0, store.SaveEvalResponce(new[] { uniform }.ToList()).Single().Id);

            var finalize = new FinalizeEvalParam { ShopEvaluationPeriod_ID = (int)evaluation, CurrentUserId = 4 };
            // Finalizing needs no saved scores first; a second finalizing is refused.
            Assert.Equal(evaluation, store.FinalizedEval(finalize).Single().Id);
            Assert.Equal(0, store.FinalizedEval(finalize).Single().Id);
            uniform.ItemScore = 5;
            // After finalizing, even a valid score of 5 is refused.
            Assert.Equal(0, store.SaveEvalResponce(new[] { uniform }.ToList()).Single().Id);
        }

        [Fact]
        public void TheReportsShowTheFinalizedEvaluationGraded()
        {
            var evaluation = Evaluate(8, 9, 5, 12);

            // Only the evaluation just finalized is listed for user 4.
            Assert.Equal(new[] { evaluation }, store.GetShopEvaluationPeriodReport(4).Select(e => e.ShopEvaluationPeriod_ID));
            Assert.Equal(("Sara Karimi (2)", "Sales"), store.GetPersonEvaluationPeriods(2).Select(e => (e.ResponsibleFullNameWithID, e.DepName)).Single());
            var month = store.GetShopEvaluationPeriodSummery(4).Single();
            // 34 of 40 is 85 percent, which grades as B, Good.
            Assert.Equal((2L, 85, "B", "Good"), (month.PersonInfo_ID, month.FinalScore, month.Grade, month.GradeTitle));
            var period = store.GetShopEvaluationPeriodDetails(4).Single();
            // The period report gives the same 34 of 40 for the central store.
            Assert.Equal(((int)evaluation, 34, 40, "Central store"), (period.EvaluationPeriod_ID, period.SumScore, period.MaxScore, period.WareHouseTitle));
        }

        [Fact]
        public void TheForcedEvaluationIsPendingUntilFinalized()
        {
            // Seeded evaluation 1 keeps person 5's evaluation pending until user 5 finalizes it.
            Assert.True(store.PersonEvalExist(5));
            store.FinalizedEval(new FinalizeEvalParam { ShopEvaluationPeriod_ID = 1, CurrentUserId = 5 });
            Assert.False(store.PersonEvalExist(5));
        }

        [Fact]
        public void AnEvaluationWithNoManagerVisitorOrResponsiblePerson()
        {
            // Only the warehouse, date and template are given; the three people are left unset.
            var evaluation = store.ShopEvaluationPeriodInsert(new ShopEvaluationPeriodInsParams { CreateUserID = 4, WareHouse_ID = 2, ShopEvaluationDate = "2026-12-13", ShopEvaluationTemplate_ID = 2 }).Single().Id;

            var listed = store.GetShopEvaluationPeriods(4).Single(e => e.ShopEvaluationPeriod_ID == evaluation);
            // Unset people give null names, and the maximum score is 20 from template 2's items.
            Assert.Equal((null, null, null, 20), (listed.ManagerFullNameWithID, listed.VisitorFullNameWithID, listed.ResponsibleFullNameWithID, listed.MaxScore));
        }
    }
}
