/*
 * Wraps one ScheduledAuditInfo for binding in the grid. Identifying and descriptive fields are
 * read-only. The schedule fields and the email list read and write straight through to the wrapped
 * object, so grid edits change it at once and stay in memory until Update saves them to the XML
 * file. The view model keeps no copy of its own, so two view models over the same model see each
 * other's changes.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace ScheduleAuditMgmt
{
    public class ScheduleAuditInfoViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set once in the constructor; every property reads this object on demand.
        /// </summary>
        private readonly ScheduledAuditInfo _scheduledAuditInfo;
        public ScheduleAuditInfoViewModel(ScheduledAuditInfo scheduledAuditInfo)
        {
            _scheduledAuditInfo = scheduledAuditInfo;
        }

        public int AuditId
        {
            get { return _scheduledAuditInfo.AuditId;}
        }

        public string AuditType
        {
            get { return _scheduledAuditInfo.AuditType; }
        }

        public string AuditCreator
        {
            get { return _scheduledAuditInfo.AuditCreator; }
        }

        public string AuditDescription
        {
            get { return _scheduledAuditInfo.AuditDescription; }
        }

        public string Site
        {
            get { return _scheduledAuditInfo.Site; }
        }

        public string AuditInitiatedDate
        {
            get { return _scheduledAuditInfo.AuditInitiatedDate; }
        }

        /// <summary>
        /// Replacing the collection swaps the model's reference, and Update then joins whichever
        /// collection is current.
        /// </summary>
        public ObservableCollection<Email> EmailIds
        {
            get { return _scheduledAuditInfo.EmailIds; }
            set { _scheduledAuditInfo.EmailIds = value; }
        }

        public DateTime AuditScheduledDate
        {
            get { return _scheduledAuditInfo.AuditScheduledDate; }
            set { _scheduledAuditInfo.AuditScheduledDate = value; }
        }

        public string AuditScheduledTime
        {
            get { return _scheduledAuditInfo.AuditScheduledTime; }
            set { _scheduledAuditInfo.AuditScheduledTime = value; }
        }

        public int OffsetInHours
        {
            get { return _scheduledAuditInfo.OffsetInHours; }
            set { _scheduledAuditInfo.OffsetInHours = value; }
        }

        public int NumOccurences
        {
            get { return _scheduledAuditInfo.NumOccurences; }
            set { _scheduledAuditInfo.NumOccurences = value; }
        }

        public char IsScheduledAudit
        {
            get { return _scheduledAuditInfo.IsScheduledAudit; }
            set { _scheduledAuditInfo.IsScheduledAudit = value; }
        }

        /// <summary>
        /// Delegates to the model, which finds its record by AuditId and saves the whole file.
        /// </summary>
        public void Update()
        {
            _scheduledAuditInfo.Update();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name only when a handler is attached.
        /// </summary>
        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
