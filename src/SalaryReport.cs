/*
 * Flat read model for one salary row: the person's identity and contact fields, the period as text
 * dates, then pay components, deductions, totals, working-time counts and company details. It
 * holds no logic, so the totals are not recomputed from the parts.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class SalaryReport
    {
        public string FullNameWithID { get; set; }
        public string SalaryDesc { get; set; }
        public long Salary_ID { get; set; }
        public long SalaryDetails_ID { get; set; }
        public string InOutFromDate { get; set; }
        public string InOutToDate { get; set; }
        public string NationalID { get; set; }
        public int PersonInfo_ID { get; set; }
        public string FatherName { get; set; }
        public string Mobile { get; set; }
        public string BankAccountNum { get; set; }
        public string InsuranceNum { get; set; }

        /// <summary>
        /// The amounts here are int, while SalaryDetailsReport.Price is long, so a value above
        /// 2,147,483,647 fits there but cannot be held in these fields.
        /// </summary>
        public int BaseSalary { get; set; }
        public int BonusesAndDuration { get; set; }
        public int EmployerInsurancePercent { get; set; }
        /// <summary>
        /// OverTimePrice is a string, unlike the int amounts around it and the int OverTimePrice in
        /// PersonelRecord, so arithmetic needs a parse first.
        /// </summary>
        public string OverTimePrice { get; set; }
        public int EmployeeInsurancePercent { get; set; }
        public int Duration { get; set; }
        public int Tax { get; set; }
        public int Vacation { get; set; }
        public int VacationUse { get; set; }
        public int FoodStuff { get; set; }
        public int CommissionPrice { get; set; }
        public int PostPrice { get; set; }
        public int HomePrice { get; set; }
        public int MariagePrice { get; set; }
        public int YearlyBasePrice { get; set; }
        public int TransportationPrice { get; set; }
        public int TablePoint { get; set; }
        public int ResponsibilityRightPrice { get; set; }
        public int OtherPayment { get; set; }
        public int MobileCost { get; set; }
        public int IsCalulated { get; set; }
        public int LessAdditionIns { get; set; }
        public int LessCash { get; set; }
        public int LessCredit { get; set; }
        public int LessInstallation { get; set; }
        public int LessLoan { get; set; }
        public int LessPay { get; set; }
        public int MissionPrice { get; set; }
        /// <summary>
        /// NetPaymentPrice, SumSalaryPayment and SumSubtract are stored as given, and nothing here
        /// checks that they agree with the component fields.
        /// </summary>
        public int NetPaymentPrice { get; set; }
        public int SumSalaryPayment { get; set; }
        public int SumSubtract { get; set; }
        public int WorkPerDay { get; set; }
        public int WorkPerHour { get; set; }
        public int VacationDeservedRemain { get; set; }
        /// <summary>
        /// VacationDeservedUse is text while VacationDeservedRemain is an int, so comparing the two
        /// needs a conversion.
        /// </summary>
        public string VacationDeservedUse { get; set; }
        public int DeductionWorkTime { get; set; }
        public int NightWorkPerHour { get; set; }
        public int PeriodWorkPerHour { get; set; }
        public int OffPerHour { get; set; }
        public int EmployeeCode { get; set; }
        public string CompanyName { get; set; }
        public string ContractNum { get; set; }
        public string DepName { get; set; }
        public string AddtionSignText { get; set; }
    }
}
