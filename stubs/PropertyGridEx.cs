// Stand-in for the PropertyGridEx library (the action and event panes, Action.cs / Event.cs, filled
// in mainForm.Project.cs and mainForm.Commands.cs), written from how this project calls it: a PropertyGrid whose
// rows are added at run time through Item, where a row may carry an OnClick handler that its "..."
// button calls; the handler's return value becomes the row's value.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace PropertyGridEx
{
    public class PropertyGridEx : PropertyGrid
    {
        private bool showCustomProperties;

        public PropertyGridEx() { Item = new CustomPropertyCollection(this); }

        /// <summary>The rows shown while ShowCustomProperties is true.</summary>
        public CustomPropertyCollection Item { get; }

        public bool ShowCustomProperties
        {
            get { return showCustomProperties; }
            set
            {
                bool was = showCustomProperties;
                showCustomProperties = value;
                if (value) ShowItems();
                else if (was) SelectedObject = null;
            }
        }

        /// <summary>Also rebuilds the rows from Item, so rows and handlers added since show up.</summary>
        public override void Refresh()
        {
            if (showCustomProperties) ShowItems();
            base.Refresh();
        }

        internal void ShowItems()
        {
            if (showCustomProperties) SelectedObject = new ItemsView(Item);
        }

        // What the grid is given to show: one property per visible item.
        private sealed class ItemsView : CustomTypeDescriptor
        {
            private readonly CustomPropertyCollection items;
            public ItemsView(CustomPropertyCollection items) { this.items = items; }

            public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) =>
                new PropertyDescriptorCollection(items.List.Where(p => p.Visible)
                    .Select(p => (PropertyDescriptor)new CustomProperty.CustomPropertyDescriptor(p)).ToArray());

            public override object GetPropertyOwner(PropertyDescriptor pd) => this;
        }
    }

    public class CustomPropertyCollection
    {
        private readonly PropertyGridEx owner;
        internal readonly List<CustomProperty> List = new List<CustomProperty>();
        internal CustomPropertyCollection(PropertyGridEx owner) { this.owner = owner; }

        public int Count => List.Count;
        public CustomProperty this[int index] => List[index];

        public void Add(string name, object value, bool readOnly, string category, string description, bool visible) =>
            List.Add(new CustomProperty(name, value, readOnly, category, description, visible));

        public void Clear()
        {
            List.Clear();
            owner.ShowItems();
        }
    }

    public class CustomProperty
    {
        internal readonly bool ReadOnly, Visible;
        internal readonly string Category, Description;
        internal readonly Type ValueType;

        internal CustomProperty(string name, object value, bool readOnly, string category, string description, bool visible)
        {
            Name = name;
            Value = value;
            ValueType = value?.GetType() ?? typeof(string);
            ReadOnly = readOnly;
            Category = category;
            Description = description;
            Visible = visible;
        }

        public string Name { get; }
        public object Value { get; set; }

        /// <summary>Called by the row's "..." button; sender is the row's CustomPropertyDescriptor.</summary>
        public event UICustomEventEditor.OnClick OnClick;

        internal bool HasOnClick => OnClick != null;
        internal object RaiseOnClick(object sender, object current) => OnClick == null ? current : OnClick(sender, EventArgs.Empty);

        /// <summary>The grid row of a CustomProperty.</summary>
        public class CustomPropertyDescriptor : PropertyDescriptor
        {
            internal CustomPropertyDescriptor(CustomProperty property)
                : base(property.Name, new Attribute[]
                {
                    // The space keeps Mono's grid from dropping a category that shares a row's name (文本).
                    new CategoryAttribute((property.Category ?? "") + " "),
                    new DescriptionAttribute(property.Description ?? ""),
                })
            {
                CustomProperty = property;
            }

            public CustomProperty CustomProperty { get; }

            public override Type ComponentType => typeof(CustomProperty);
            public override bool IsReadOnly => CustomProperty.ReadOnly;
            public override Type PropertyType => CustomProperty.ValueType;
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;
            public override object GetValue(object component) => CustomProperty.Value;

            public override void SetValue(object component, object value)
            {
                CustomProperty.Value = value;
                OnValueChanged(component, EventArgs.Empty);
            }

            public override object GetEditor(Type editorBaseType) =>
                editorBaseType == typeof(UITypeEditor) && CustomProperty.HasOnClick
                    ? new UICustomEventEditor() : base.GetEditor(editorBaseType);
        }
    }

    /// <summary>The "..." editor of rows that have an OnClick handler.</summary>
    public class UICustomEventEditor : UITypeEditor
    {
        public delegate object OnClick(object sender, EventArgs e);

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (!(context?.PropertyDescriptor is CustomProperty.CustomPropertyDescriptor d)) return value;
            object result = d.CustomProperty.RaiseOnClick(d, value);
            // Handlers may already have stored the result in Value. Put the old value back so the
            // grid sees the change, stores the result itself and raises PropertyValueChanged.
            d.CustomProperty.Value = value;
            return result;
        }
    }
}
