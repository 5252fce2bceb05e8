/*
 * A user control that hooks its own Loaded event to a handler with an empty body.
 */
using System.Windows;
using System.Windows.Controls;

namespace ScheduleAuditMgmt
{
    public class LocalizationRoot : UserControl
    {
        public LocalizationRoot()
        {
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {      }
    }
}
