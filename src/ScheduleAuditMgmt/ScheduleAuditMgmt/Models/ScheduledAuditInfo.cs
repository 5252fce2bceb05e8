/*
 * Loads audit records from an XML file in the application's base directory and writes edited
 * schedule fields back to it. GetScheduledAuditInfo filters ORA_TABLE elements by audit type and
 * copies each child element, matched by name, onto a new object. Two helpers split the email list
 * and the scheduled date-time text. Update reloads the file, finds the element whose AUDITID
 * matches, overwrites the editable fields and saves the whole file. The formats it writes match
 * what the loader parses, so a saved record can be read back.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace ScheduleAuditMgmt
{
    public class ScheduledAuditInfo
    {
        /// <summary>
        /// Resolved once, against the executable's folder rather than the working directory;
        /// loading and saving both use this path.
        /// </summary>
        private static readonly string DataFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScheduleInfo.xml");

        public ScheduledAuditInfo()
        { }

        /// <summary>
        /// Returns one entry per ORA_TABLE element whose AUDITTYPE text equals filter exactly,
        /// case-sensitive. A null or unknown filter yields an empty array. A record lacking
        /// AUDITTYPE throws NullReferenceException from .Value.
        /// </summary>
        public static ScheduledAuditInfo[] GetScheduledAuditInfo(string filter)
        {
            ScheduledAuditInfo[] result = null;

            var document = XElement.Load(DataFile);

            var auditInfos = from scheduleAuditInfo in document.Elements("ORA_TABLE")
                              where scheduleAuditInfo.Element("AUDITTYPE").Value == filter
                              select scheduleAuditInfo;
            // The query is lazy: Count() runs it once to size the array and the foreach runs it
            // again, and both passes read the same loaded document.
            int auditsCount = auditInfos.Count();
            result = new ScheduledAuditInfo[auditsCount];
            // Starts at -1 because it is incremented before use, so the first record lands at
            // index 0.
            int auditsIdx = -1;
            foreach(var audit in auditInfos)
            {
                auditsIdx++;
                result[auditsIdx] = new ScheduledAuditInfo();
                // Descendants walks every nested element, not only direct children. An element
                // whose name matches no case is ignored, and a repeated name overwrites the
                // earlier value.
                foreach (var field in audit.Descendants())
                {
                    string fieldName = field.Name.ToString();
                    string fieldVal = field.Value;
                    switch (fieldName)
                    {
                        case "AUDITID":
                            {
                                // int.Parse throws FormatException on non-numeric text, which
                                // aborts the whole load; OFFSETINHOURS and
                                // NUMBEROFAUDITOCCURRENCES behave the same way.
                                result[auditsIdx].AuditId = int.Parse(fieldVal);
                            }
                            break;
                        case "AUDITTYPE":
                            {
                                result[auditsIdx].AuditType = fieldVal;
                            }
                            break;
                        case "AUDITCREATOR":
                            {
                                result[auditsIdx].AuditCreator = fieldVal;
                            }
                            break;
                        case "AUDITDESCRIPTION":
                            {
                                result[auditsIdx].AuditDescription = fieldVal;
                            }
                            break;
                        case "SITE":
                            {
                                result[auditsIdx].Site = fieldVal;
                            }
                            break;
                        case "AUDITINITIATEDDATE":
                            {
                                result[auditsIdx].AuditInitiatedDate = fieldVal;
                            }
                            break;
                        case "EMAIL":
                            {
                                ObservableCollection<Email> emailIds = null;
                                // A record without an EMAIL element leaves EmailIds null.
                                SetEmailIds(field.Value, out emailIds);
                                result[auditsIdx].EmailIds = emailIds;
                            }
                            break;
                        case "AUDITSCHEDULEDDATETIME":
                           {
                                DateTime auditScheduledDate = new DateTime();
                                string auditScheduledTime = null;

                                // Splits the stored text into a date part and a raw time part;
                                // SetAuditScheduledDateAndTime describes the expected shape.
                                SetAuditScheduledDateAndTime(fieldVal, out auditScheduledDate, out auditScheduledTime);
                                result[auditsIdx].AuditScheduledDate = auditScheduledDate;
                                result[auditsIdx].AuditScheduledTime = auditScheduledTime;
                           }
                           break;
                        case "OFFSETINHOURS":
                           {
                               result[auditsIdx].OffsetInHours = int.Parse(fieldVal);
                           }
                           break;
                        case "NUMBEROFAUDITOCCURRENCES":
                           {
                               result[auditsIdx].NumOccurences = int.Parse(fieldVal);
                           }
                           break;
                        case "ISSCHEDULEDAUDIT":
                           {
                              // Keeps only the first character; an empty element throws
                              // IndexOutOfRangeException.
                              result[auditsIdx].IsScheduledAudit = fieldVal[0];
                           }
                           break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reloads the file rather than reusing the loaded document, so changes to other records
        /// saved since loading are kept. It then replaces only this record's editable elements and
        /// saves the whole document.
        /// </summary>
        public void Update()
        {
            var document = XElement.Load(DataFile);
            // First throws InvalidOperationException when no record has this AuditId; the (int)
            // cast reads the AUDITID element's text.
            var audit = document.Elements("ORA_TABLE").First(scheduleAuditInfo => (int)scheduleAuditInfo.Element("AUDITID") == AuditId);
            // Joins ids with ';', the separator SetEmailIds splits on. A null EmailIds makes
            // Select throw ArgumentNullException.
            audit.SetElementValue("EMAIL", string.Join(";", EmailIds.Select(email => email.Id)));
            // Writes the date as yyyy-MM-dd in invariant culture, then a space, then the time text
            // unchanged; the loader splits on that space.
            audit.SetElementValue("AUDITSCHEDULEDDATETIME", AuditScheduledDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " " + AuditScheduledTime);
            audit.SetElementValue("OFFSETINHOURS", OffsetInHours);
            audit.SetElementValue("NUMBEROFAUDITOCCURRENCES", NumOccurences);
            // SetElementValue stores the char's string form, a single character that the loader
            // reads back with fieldVal[0].
            audit.SetElementValue("ISSCHEDULEDAUDIT", IsScheduledAudit);
            document.Save(DataFile);
        }

        /// <summary>
        /// Empty segments are dropped, so "a;;b;" becomes two Email items, a and b. An empty string
        /// gives an empty collection.
        /// </summary>
        private static void SetEmailIds(string fieldVal, out ObservableCollection<Email> emailIds)
        {
            emailIds = new ObservableCollection<Email>();
            string[] emailId = fieldVal.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string email in emailId)
            {
                emailIds.Add(new Email() { Id = email });
            }
        }

        /// <summary>
        /// Expects a date token, spaces, then a time token. The first token goes to DateTime.Parse
        /// under the current culture and the second is kept as text. A single token throws
        /// IndexOutOfRangeException, and any tokens after the second are dropped.
        /// </summary>
        private static void SetAuditScheduledDateAndTime(string fieldVal, out DateTime date, out string time)
        {
            string[] dateTimeStr = fieldVal.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            date = DateTime.Parse(dateTimeStr[0]);
            time = dateTimeStr[1];
        }

        /// <summary>
        /// Fields set only while loading have private setters; those with public setters are the
        /// ones Update writes back.
        /// </summary>
        public int AuditId { get; private set; }

        public string AuditType { get; private set; }

        public string AuditCreator { get; private set; }

        public string AuditDescription { get; private set; }

        public string Site { get; private set; }

        public string AuditInitiatedDate { get; private set; }

        public ObservableCollection<Email> EmailIds { get; set; }

        public DateTime AuditScheduledDate { get; set; }

        public string AuditScheduledTime { get; set; }

        public int OffsetInHours { get; set; }

        public int NumOccurences { get; set; }

        public char IsScheduledAudit { get; set; }
    }
    /// <summary>
    /// Wraps a single address so the grid's combo editor can show it through DisplayMemberPath
    /// "Id".
    /// </summary>
    public class Email
    {
        public string Id { get; set; }
    }
}
