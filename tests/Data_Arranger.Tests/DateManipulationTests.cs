/*
 * Calls the period label helpers directly, without a sheet or form. The tests cover recognizing
 * periods, stepping back to the previous or parallel period, ordering two periods and listing the
 * month ends a period covers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Data_Arranger.Tests
{
    public class DateManipulationTests
    {
        [Fact]
        public void RecognisesPeriodLabelsAndDatesOnly()
        {
            Assert.All(new[] { "2021", "H2 2021", "Q4 2021", "3Q 2021" }, label => Assert.True(DateManipulation.CheckIfPeriod(label)));
            Assert.All(new[] { "1700", "3000", "Q5 2021", "q2 2021", "Q2-2021", "H3 2021", "Total" }, label => Assert.False(DateManipulation.CheckIfPeriod(label)));
            Assert.True(DateManipulation.CheckIfDate(new DateTime(2021, 3, 31)));
            Assert.False(DateManipulation.CheckIfDate("Sales"));
        }

        [Fact]
        public void PreviousAndParallelPeriodsWrapIntoThePriorYear()
        {
            // Q and H labels step back one quarter or half, across year ends. 3Q 2021 steps back a
            // whole year, and a non-period gives NP.
            Assert.Equal(new[] { "2020", "H2 2020", "H1 2021", "Q4 2020", "Q2 2021", "3Q 2020", "NP" },
                new[] { "2021", "H1 2021", "H2 2021", "Q1 2021", "Q3 2021", "3Q 2021", "Total" }.Select(DateManipulation.PreviousPeriod));
            Assert.Equal("Q3 2020", DateManipulation.PreviousParallelPeriod("Q3 2021"));
            // Of the two Q1 2021 entries, the later index, 2, is returned.
            Assert.Equal(2, DateManipulation.PreviousPeriodIndex("Q2 2021", new List<string> { "Q1 2021", "Q2 2021", "Q1 2021" }));
        }

        [Fact]
        public void OrdersPeriodsByYearThenByTheirLastMonth()
        {
            // Periods compare by their last month. 3Q 2021 ends in September, before December. H2
            // 2021 and 2021 end in the same month, as do Q2 and H1, so neither of each pair is
            // earlier.
            Assert.True(DateManipulation.CheckIfFirstEarlier("2020", "Q4 2021"));
            Assert.False(DateManipulation.CheckIfFirstEarlier("2021", "Q1 2021"));
            Assert.True(DateManipulation.CheckIfFirstEarlier("3Q 2021", "2021"));
            Assert.False(DateManipulation.CheckIfFirstEarlier("H2 2021", "2021"));
            Assert.True(DateManipulation.CheckIfFirstEarlier("H1 2021", "Q3 2021"));
            Assert.False(DateManipulation.CheckIfFirstEarlier("Q2 2021", "H1 2021"));
        }

        [Fact]
        public void GivesTheMonthEndsAPeriodCovers()
        {
            // The start date is the end of the period's first month, April for Q2.
            Assert.Equal(new DateTime(2021, 4, 30), DateManipulation.GetSOPDate("Q2 2021"));
            Assert.Equal(new DateTime(2020, 9, 30), DateManipulation.GetLOPDate("3Q 2020"));
            Assert.Equal(new[] { new DateTime(2024, 1, 31), new DateTime(2024, 2, 29), new DateTime(2024, 3, 31) }, DateManipulation.MonthsFromPeriod("Q1 2024"));
        }
    }
}
