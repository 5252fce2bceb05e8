/*
 * Checks that ScheduledAuditInfo.GetScheduledAuditInfo reads every field of the audits of one type
 * from the data file, returns an empty array for a type with none, and that Update writes a
 * record's edited fields back to that same record. The update test changes the ScheduleInfo.xml
 * beside the test binaries and puts back its earlier text in a finally block, so all three tests
 * rely on that file's contents.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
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

            // Expects exactly the audits with ids 1 and 2, in that order, so the order of the
            // returned array matters.
            Assert.Equal(new[] { 1, 2 }, audits.Select(audit => audit.AuditId));
            Assert.All(audits, audit => Assert.Equal("Equipment", audit.AuditType));
            ScheduledAuditInfo first = audits[0];
            Assert.Equal("John Smith", first.AuditCreator);
            Assert.Equal("Crane safety check", first.AuditDescription);
            Assert.Equal("Chennai", first.Site);
            Assert.Equal("2026-11-02", first.AuditInitiatedDate);
            // EmailIds holds Email objects, so they are compared by their Id strings, in order.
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
            // The data file holds no audit of this type, and the result must be an empty array
            // rather than null.
            Assert.Empty(ScheduledAuditInfo.GetScheduledAuditInfo("Vehicle"));
        }

        [Fact]
        public void UpdateSavesTheEditedFieldsOfItsOwnRow()
        {
            string dataFile = Path.Combine(AppContext.BaseDirectory, "ScheduleInfo.xml");
            // The whole text is kept so the finally block can restore it after Update rewrites the
            // file, leaving the data unchanged for the other tests.
            string original = File.ReadAllText(dataFile);
            try
            {
                // Index 1 is the second audit of this type, which the checks below expect to have
                // id 4.
                ScheduledAuditInfo audit = ScheduledAuditInfo.GetScheduledAuditInfo("Application")[1];
                audit.EmailIds = new ObservableCollection<Email> { new Email { Id = "a@example.com" }, new Email { Id = "b@example.com" } };
                audit.AuditScheduledDate = new DateTime(2028, 5, 6);
                audit.AuditScheduledTime = "07:15";
                audit.OffsetInHours = 9;
                audit.NumOccurences = 8;
                audit.IsScheduledAudit = 'Y';

                audit.Update();

                ScheduledAuditInfo[] audits = ScheduledAuditInfo.GetScheduledAuditInfo("Application");
                ScheduledAuditInfo saved = audits[1];
                // The row at the same index still has id 4, so Update changed this record in place
                // and did not add a new one.
                Assert.Equal(4, saved.AuditId);
                Assert.Equal(new[] { "a@example.com", "b@example.com" }, saved.EmailIds.Select(email => email.Id));
                Assert.Equal(new DateTime(2028, 5, 6), saved.AuditScheduledDate);
                Assert.Equal("07:15", saved.AuditScheduledTime);
                Assert.Equal(9, saved.OffsetInHours);
                Assert.Equal(8, saved.NumOccurences);
                Assert.Equal('Y', saved.IsScheduledAudit);
                // The first audit of the type keeps its stored date and offset, showing that
                // Update touched only its own row.
                Assert.Equal(new DateTime(2027, 1, 20), audits[0].AuditScheduledDate);
                Assert.Equal(1, audits[0].OffsetInHours);
            }
            finally
            {
                File.WriteAllText(dataFile, original);
            }
        }
    }
}
