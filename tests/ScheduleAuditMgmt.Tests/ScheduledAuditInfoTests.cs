using System;
using System.Linq;
using Xunit;

namespace ScheduleAuditMgmt.Tests
{
    public class ScheduledAuditInfoTests
    {
        [Fact]
        public void ReadsEveryFieldOfTheAuditsOfOneType()
        {
            ScheduledAuditInfo[] audits = ScheduledAuditInfo.GetScheduledAuditInfo("Equipment");

            Assert.Equal(new[] { 1, 2 }, audits.Select(audit => audit.AuditId));
            Assert.All(audits, audit => Assert.Equal("Equipment", audit.AuditType));
            ScheduledAuditInfo first = audits[0];
            Assert.Equal("John Smith", first.AuditCreator);
            Assert.Equal("Crane safety check", first.AuditDescription);
            Assert.Equal("Chennai", first.Site);
            Assert.Equal("2026-11-02", first.AuditInitiatedDate);
            Assert.Equal(new[] { "john.smith@example.com", "asha.rao@example.com" }, first.EmailIds.Select(email => email.Id));
            Assert.Equal(new DateTime(2027, 1, 10), first.AuditScheduledDate);
            Assert.Equal("09:30", first.AuditScheduledTime);
            Assert.Equal(2, first.OffsetInHours);
            Assert.Equal(4, first.NumOccurences);
            Assert.Equal('Y', first.IsScheduledAudit);
        }

        [Fact]
        public void ATypeWithNoAuditsGivesAnEmptyArray()
        {
            Assert.Empty(ScheduledAuditInfo.GetScheduledAuditInfo("Vehicle"));
        }
    }
}
