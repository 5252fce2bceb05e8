// Stand-in for Infragistics' WPF controls (XamDataGrid and its editors), which no package registry serves.
// It holds only what Page1 uses: the grid shows the rows of its DataSource in a plain WPF DataGrid,
// and the field layouts and editor settings are only kept, not drawn.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.DataPresenter
{
    public class XamDataGrid : DataGrid
    {
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(IEnumerable), typeof(XamDataGrid),
            new PropertyMetadata((d, e) => ((XamDataGrid)d).ItemsSource = (IEnumerable)e.NewValue));

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public Collection<FieldLayout> FieldLayouts { get; } = new Collection<FieldLayout>();
    }

    public class FieldLayout
    {
        public FieldCollection Fields { get; } = new FieldCollection();
    }

    public class FieldCollection : Collection<Field>
    {
        public Field this[string name]
        {
            get { return this.First(field => field.Name == name); }
        }
    }

    public class Field
    {
        public string Name { get; set; }

        public FieldSettings Settings { get; } = new FieldSettings();
    }

    public class UnboundField : Field
    {
        public string BindingPath { get; set; }
    }

    public class FieldSettings
    {
        public Type EditorType { get; set; }

        public Style EditorStyle { get; set; }
    }
}

namespace Infragistics.Windows.Editors
{
    public class ValueEditor : FrameworkElement
    {
        public static readonly DependencyProperty ValueTypeProperty = DependencyProperty.Register("ValueType", typeof(Type), typeof(ValueEditor));
    }

    public class XamComboEditor : ValueEditor
    {
        public static readonly DependencyProperty ItemsProviderProperty = DependencyProperty.Register("ItemsProvider", typeof(ComboBoxItemsProvider), typeof(XamComboEditor));
    }

    public class ComboBoxItemsProvider : DependencyObject
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ComboBoxItemsProvider));

        public string DisplayMemberPath { get; set; }
    }
}

namespace Infragistics.Windows.Input
{
    internal class NamespaceHolder
    { }
}
