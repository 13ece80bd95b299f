/*
 * Pairs a long named Numeric with a string named String, with no logic.
 */
using System;

namespace Calritra.Hrm.Domains.Models.Employ
{
    public class SumSalary
    {
        public long Numeric { get; set; }
        public string String { get; set; }
    }
}
