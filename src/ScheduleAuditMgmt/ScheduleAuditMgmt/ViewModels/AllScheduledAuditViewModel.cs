/*
 * Holds a fixed list of audit types and the audits loaded for the selected type. The type list's
 * default collection view tracks the selection. When its current item changes, audits are reloaded
 * from the XML file and each is wrapped in an item view model. This replaces the whole Audits list
 * and raises PropertyChanged for it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace ScheduleAuditMgmt
{
    public class AllScheduledAuditViewModel : INotifyPropertyChanged
    {
        private List<ScheduleAuditInfoViewModel> _audits;
        private ICollectionView _availableAuditsView;
        private string _selectedAuditType;

        public AllScheduledAuditViewModel()
        {
            AuditTypes = new ObservableCollection<string>() { "Equipment", "Application", "Inventory" };
            _availableAuditsView = System.Windows.Data.CollectionViewSource.GetDefaultView(this.AuditTypes);
            _availableAuditsView.CurrentChanged += new EventHandler(OnAuditTypeChanged);
            // The current item starts at the first type and CurrentChanged has not fired yet, so
            // this call loads the Equipment audits up front.
            OnAuditTypeChanged(this, EventArgs.Empty);
        }

        public List<ScheduleAuditInfoViewModel> Audits
        {
            get { return _audits; }
            set
            {
                _audits = value;
                OnPropertyChanged("Audits");
            }
        }

        public ObservableCollection<string> AuditTypes { get; private set; }

        public ICollectionView AvailableAuditsView
        {
            get { return _availableAuditsView; }
        }

        private void OnAuditTypeChanged(object sender, EventArgs e)
        {
            // With no current item the filter is null, and the list becomes empty.
            _selectedAuditType = _availableAuditsView.CurrentItem as string;
            Audits = ScheduledAuditInfo.GetScheduledAuditInfo(_selectedAuditType).
                     Select(audit => new ScheduleAuditInfoViewModel(audit)).ToList();
        }

        /// <summary>
        /// Each audit reloads and saves the file on its own, so n audits cost n reads and n writes.
        /// </summary>
        public void UpdateAudits()
        {
            foreach (ScheduleAuditInfoViewModel audit in Audits)
                audit.Update();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
