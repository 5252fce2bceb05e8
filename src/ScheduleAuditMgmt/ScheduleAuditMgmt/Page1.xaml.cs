/*
 * Code-behind for a page that shows audits of the selected type in an Infragistics data grid and
 * saves edits when a button is clicked. The constructor makes a view model the page's DataContext.
 * When the page loads, the grid's Email field gets a combo editor whose items come from that view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Input;

namespace ScheduleAuditMgmt
{
    /// <summary>
    /// Interaction logic for Page1.xaml
    /// </summary>
    public partial class Page1 : Page
    {
        AllScheduledAuditViewModel _vm;

        public Page1()
        {
            InitializeComponent();
            _vm = new AllScheduledAuditViewModel();
            DataContext = _vm;
            Loaded += Page1_Loaded;
            btnUpdateAudit.Click += btnUpdateAudit_Click;
        }

        private void Page1_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBoxItemsProvider ItemsProvider = new ComboBoxItemsProvider();
            // Binds to the first audit's email list, so every row's combo offers the same entries.
            // The binding follows Audits when the view model raises PropertyChanged for it.
            BindingOperations.SetBinding(ItemsProvider, ComboBoxItemsProvider.ItemsSourceProperty, new Binding("Audits[0].EmailIds") { Source = _vm });
            ItemsProvider.DisplayMemberPath = "Id";

            FieldSettings fs = this.XamDgScheduledAudit.FieldLayouts[0].Fields["Email"].Settings;
            fs.EditorType = typeof(XamComboEditor);

            //EditorStyleSettings
            Style style = new Style(typeof(XamComboEditor));
            // Makes the editor treat its value as an Email object rather than text.
            style.Setters.Add(new Setter(ValueEditor.ValueTypeProperty, typeof(Email)));
            style.Setters.Add(new Setter(XamComboEditor.ItemsProviderProperty, ItemsProvider));

            style.Seal();
            fs.EditorStyle = style;
        }

        private void btnUpdateAudit_Click(object sender, RoutedEventArgs e)
        {
            _vm.UpdateAudits();
        }    
    }
}
